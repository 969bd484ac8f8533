/*
 * Plain Event, not a project event; its component id and plugin URN are set by an object
 * initializer.
 */
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Events;

public class ConnectionSettingsNotAppliedEvent : Event
{
    public Guid ConnectionSettingsComponentUId { get; init; }

    public Urn PluginUrn { get; init; }
}
