/*
 * Event announcing that a program was added, pairing its component id with the string target
 * component identifier; both are stored unchecked.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events;

public class ProgramAddedEvent : Event
{
    public Guid ComponentUId { get; }
    
    public string TargetComponentId { get; }
    
    public ProgramAddedEvent(Guid componentUId, string targetComponentId)
    {
        ComponentUId = componentUId;
        TargetComponentId = targetComponentId;
    }
}
