/*
 * Project event reporting that a program linked to a task moved from one order number to another.
 * The task id must be non-empty, the name non-blank, and both orders zero or more.
 */
namespace PluginsBridge.Messages.Events;

public sealed class ProgramLinkOrderChangedEvent(
    Guid taskComponentUId,
    string programName,
    int oldOrder,
    int newOrder,
    Guid projectId)
: ProjectEvent(projectId)
{
    public Guid TaskComponentUId { get; } = taskComponentUId != Guid.Empty
        ? taskComponentUId
        : throw new ArgumentException(null, nameof(taskComponentUId));
    
    public string ProgramName { get; } = string.IsNullOrWhiteSpace(programName) 
        ? throw new ArgumentException(null, nameof(programName))
        : programName;
    public int OldOrder { get; } = int.IsNegative(oldOrder) 
        ? throw new ArgumentException(null, nameof(oldOrder))
        : oldOrder;
    
    /// <summary>
    /// Equal old and new orders are accepted, for example 3 to 3.
    /// </summary>
    public int NewOrder { get; } = int.IsNegative(newOrder) 
        ? throw new ArgumentException(null, nameof(newOrder))
        : newOrder;
}
