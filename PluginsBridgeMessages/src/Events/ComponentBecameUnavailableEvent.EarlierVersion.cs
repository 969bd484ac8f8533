/*
 * Event announcing that component ComponentUId became unavailable; the id is stored unchecked, so
 * Guid.Empty is accepted.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events;

public class ComponentBecameUnavailableEvent : Event
{
    public Guid ComponentUId { get; }
    
    public ComponentBecameUnavailableEvent(Guid componentUId)
    {
        ComponentUId = componentUId;
    }
}
