/*
 * Counterpart of the error-detected event: an empty component id also throws ArgumentException at
 * construction.
 */
namespace PluginsBridge.Messages.Events;

public sealed class ComponentErrorFixedEvent(Guid componentUId, Guid projectId) : ProjectEvent(projectId)
{
    public Guid ComponentUId { get; } = componentUId != Guid.Empty 
        ? componentUId 
        : throw new ArgumentException(null, nameof(componentUId));
}
