/*
 * Project event for a component error; construction throws ArgumentException when the component id
 * is Guid.Empty.
 */
namespace PluginsBridge.Messages.Events;

public sealed class ComponentErrorDetectedEvent(Guid componentUId, Guid projectId) : ProjectEvent(projectId)
{
    public Guid ComponentUId { get; } = componentUId != Guid.Empty 
        ? componentUId 
        : throw new ArgumentException(null, nameof(componentUId));
}
