/*
 * Reports the outcome of unlinking a program from a task; a success names the task, the program
 * and its execution order, while a failure carries none of them.
 */
using System;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public class UnlinkProgramFromTaskResult : Message
    {
        public Guid TaskComponentUId { get; }
        public int ProgramExecutionOrder { get; }

        public string ProgramName { get; }

        public bool IsFailure { get; }

        public static UnlinkProgramFromTaskResult AsSuccess(Guid taskComponentUId, string programName, int programExecutionOrder)
        => new UnlinkProgramFromTaskResult(false, taskComponentUId, programName, programExecutionOrder);

        public static UnlinkProgramFromTaskResult AsFailure()
            => new UnlinkProgramFromTaskResult(true);

        private UnlinkProgramFromTaskResult(bool isFailure, Guid? taskComponentUId = null, string programName = null, int? programExecutionOrder = null)
        {
            if (!isFailure)
            {
                // A success needs all three values or construction throws
                // InvalidOperationException; through AsSuccess only a null programName can cause
                // that.
                if (taskComponentUId == null || programName == null || programExecutionOrder == null )
                {
                    throw new InvalidOperationException();
                }
            }

            IsFailure = isFailure;
            // A failure gets placeholders (an empty name, order -1 and Guid.Empty), so the name is
            // never null.
            ProgramName = programName ?? string.Empty;
            ProgramExecutionOrder = programExecutionOrder ?? -1;
            TaskComponentUId = taskComponentUId ?? Guid.Empty;
        }
    }
}
