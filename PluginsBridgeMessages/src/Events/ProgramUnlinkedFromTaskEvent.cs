/*
 * Project event reporting that a program was unlinked from a task, naming the program and the
 * order it held. Construction throws ArgumentException for an empty task id, a null or blank name,
 * or a negative order.
 */
namespace PluginsBridge.Messages.Events;

public sealed class ProgramUnlinkedFromTaskEvent(
    Guid taskComponentUId,
    string programName,
    int programExecutionOrder,
    Guid projectId)
: ProjectEvent(projectId)
{
    public Guid TaskComponentUId { get; } = taskComponentUId != Guid.Empty
        ? taskComponentUId
        : throw new ArgumentException(null, nameof(taskComponentUId));
        
    public string ProgramName { get; } = string.IsNullOrWhiteSpace(programName) 
        ? throw new ArgumentException(null, nameof(programName))
        : programName;

    public int ProgramExecutionOrder { get; } = int.IsNegative(programExecutionOrder) 
        ? throw new ArgumentException(null, nameof(programExecutionOrder))
        : programExecutionOrder;
}
