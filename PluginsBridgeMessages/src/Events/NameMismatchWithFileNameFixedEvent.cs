/*
 * Marks a name mismatch as resolved, identified only by component id and project id.
 */
namespace PluginsBridge.Messages.Events;

public class NameMismatchWithFileNameFixedEvent(Guid componentUId, Guid projectId) : ProjectEvent(projectId)
{
    public Guid ComponentUId { get; } = componentUId;
}
