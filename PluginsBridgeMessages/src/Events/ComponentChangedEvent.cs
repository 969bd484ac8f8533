/*
 * Event pairing a component id with its data as a single string; neither value is checked, so null
 * or empty data passes through.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events;

public class ComponentChangedEvent : Event
{
    public ComponentChangedEvent(Guid projectComponentUId, string componentData)
    {
        ProjectComponentUId = projectComponentUId;
        ComponentData = componentData;
    }

    public Guid ProjectComponentUId { get; }

    public string ComponentData { get; }
}
