/*
 * Event reporting that a program was unlinked from a task, identified by task id, program name and
 * execution order. Like UnlinkProgramFromTaskCommand, it rejects an empty id, a negative order and
 * a blank name, checked in that order.
 */
using MessageBus;
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramUnlinkedFromTaskEvent: Event
{
    public Guid TaskComponentUId { get; }

    public string ProgramName { get; }

    public int ProgramExecutionOrder { get; }

    /// <summary>
    /// A failure throws ArgumentException with a null message and the parameter name, before any
    /// property is set.
    /// </summary>
    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public ProgramUnlinkedFromTaskEvent(Guid taskComponentUId, string programName, int programExecutionOrder)
    {
        if (taskComponentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(taskComponentUId));
        }

        if (int.IsNegative(programExecutionOrder))
        {
            throw new ArgumentException(null, nameof(programExecutionOrder));
        }

        if (string.IsNullOrWhiteSpace(programName))
        {
            throw new ArgumentException(null, nameof(programName));
        }

        TaskComponentUId = taskComponentUId;
        ProgramName = programName;
        ProgramExecutionOrder = programExecutionOrder;
    }
}
