/*
 * Reply to linking programs to a task, giving the task id, the program names and their execution
 * orders on success.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed partial class LinkProgramsToTaskResult : Message
{
	public Guid TaskComponentUId { get; }
	public ImmutableArray<int> ProgramsExecutionOrder { get; }
	public ImmutableArray<string> ProgramNames { get; }
	public bool IsFailure { get; }

	private LinkProgramsToTaskResult(bool isFailure, Guid taskComponentUId = default, ImmutableArray<string> programNames = default, ImmutableArray<int> programsExecutionOrder = default)
	{
		IsFailure = isFailure;
		TaskComponentUId = taskComponentUId;
		ProgramNames = programNames;
		ProgramsExecutionOrder = programsExecutionOrder;
	}

	/// <summary>
	/// The arguments are passed by name, so they reach the right constructor parameters even though
	/// their order differs from this factory's parameter order.
	/// </summary>
	public static LinkProgramsToTaskResult AsSuccess(Guid taskComponentUId, ImmutableArray<string> programNames, ImmutableArray<int> programsExecutionOrder)
	{
		return new LinkProgramsToTaskResult(false, taskComponentUId: taskComponentUId, programNames: programNames, programsExecutionOrder: programsExecutionOrder);
	}

	public static LinkProgramsToTaskResult AsFailure()
	{
		return new LinkProgramsToTaskResult(true);
	}
}
