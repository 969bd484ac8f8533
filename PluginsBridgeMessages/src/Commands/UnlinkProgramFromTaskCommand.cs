/*
 * Asks a plugin to detach one program, given by name and execution order, from a task component.
 * It is the only command here that validates its input when built.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands
{
	public sealed class UnlinkProgramFromTaskCommand : Command<ReturnAddressHeader<UnlinkProgramFromTaskResult>>
	{
		public Guid TaskComponentUId { get; }
		public int ProgramExecutionOrder { get; }
		public Urn PluginUrn { get; }
		public string ProgramName { get; }
		
		public UnlinkProgramFromTaskCommand(ReturnAddressHeader<UnlinkProgramFromTaskResult> header, Guid taskComponentUId, int programExecutionOrder, Urn pluginUrn, string programName) : base(header)
		{
			// Each check throws an ArgumentException with no message that names only the
			// parameter, so a bad command fails at construction before it is sent.
			if(taskComponentUId == Guid.Empty)
				throw new ArgumentException(null, nameof(taskComponentUId));
			// Zero is a valid execution order and only negatives are rejected, so -1 throws.
			if(programExecutionOrder < 0)
				throw new ArgumentException(null, nameof(programExecutionOrder));
			if(pluginUrn.IsEmpty)
				throw new ArgumentException(null, nameof(pluginUrn));
			if(string.IsNullOrWhiteSpace(programName))
				throw new ArgumentException(null, nameof(programName));
			
			TaskComponentUId = taskComponentUId;
			PluginUrn = pluginUrn;
			ProgramName = programName;
			ProgramExecutionOrder = programExecutionOrder;
		}
	}
}
