/*
 * Reply to unlinking a program from a task, echoing the task id, program name and execution order
 * on success.
 */
using System.Threading.Channels;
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
		{
			return new UnlinkProgramFromTaskResult(false, taskComponentUId, programName, programExecutionOrder);
		}

		public static UnlinkProgramFromTaskResult AsFailure()
		{
			return new UnlinkProgramFromTaskResult(true);
		}

		private UnlinkProgramFromTaskResult(
			bool isFailure,
			Guid? taskComponentUId = null,
			string? programName = null,
			int? programExecutionOrder = null)
		{
			// A success must have all three values. Because AsSuccess takes a non-nullable id and
			// order, in practice only a null programName throws, as in AsSuccess(id, null, 2).
			if (!isFailure && (!taskComponentUId.HasValue || programName is null || !programExecutionOrder.HasValue))
			{
				throw new InvalidOperationException();
			}
			
			IsFailure = isFailure;
			// Failure fills in sentinels (an empty name, order -1 and Guid.Empty), so the
			// properties are never null.
			ProgramName = programName ?? string.Empty;
			ProgramExecutionOrder = programExecutionOrder ?? -1;
			TaskComponentUId = taskComponentUId ?? Guid.Empty;
		}
	}
}
