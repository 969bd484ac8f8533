/*
 * Project event naming a component by id; any Guid is accepted, empty included.
 */
namespace PluginsBridge.Messages.Events;

public class ComponentBecameUnavailableEvent(Guid componentUId, Guid projectId) : ProjectEvent(projectId)
{
    public Guid ComponentUId { get; } = componentUId;
}
