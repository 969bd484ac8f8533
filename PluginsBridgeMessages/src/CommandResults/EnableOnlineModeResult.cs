/*
 * Reply to entering online mode. On success it carries the online variable channels, the ids of
 * the program components involved and the breakpoints, and Handle passes all three to the ok
 * callback.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class EnableOnlineModeResult : Message
{
	/// <summary>
	/// All fields are readonly and set once in the private constructor, so a result never changes
	/// after its factory returns.
	/// </summary>
	private readonly bool _isFailure;
	private readonly ImmutableArray<OnlineVariableChannel> _variableChannels;
	private readonly ImmutableArray<Guid> _programComponentUIds;
	private readonly ImmutableArray<Breakpoint> _breakpoints;

	private EnableOnlineModeResult(
		ImmutableArray<OnlineVariableChannel> channels,
		ImmutableArray<Guid> programComponentUIds,
		ImmutableArray<Breakpoint> breakpoints,
		bool isFailure = false)
	{
		_isFailure = isFailure;
		_variableChannels = channels;
		_programComponentUIds = programComponentUIds;
		_breakpoints = breakpoints;
	}

	public static EnableOnlineModeResult AsSuccess(
		ImmutableArray<OnlineVariableChannel> channels,
		ImmutableArray<Guid> programComponentUIds,
		ImmutableArray<Breakpoint> breakpoints)
	{
		return new EnableOnlineModeResult(channels, programComponentUIds, breakpoints);
	}

	public static EnableOnlineModeResult AsFailure()
	{
		// Failure fills every array with Empty rather than default, so no field is left in the
		// default state even though Handle does not pass them on failure.
		return new EnableOnlineModeResult(ImmutableArray<OnlineVariableChannel>.Empty,
			ImmutableArray<Guid>.Empty,
			ImmutableArray<Breakpoint>.Empty,
			true);
	}

	public Task Handle(
		Func<ImmutableArray<OnlineVariableChannel>, ImmutableArray<Guid>, ImmutableArray<Breakpoint>, Task> ok,
		Func<Task> failure)
	{
		if (!_isFailure)
			return ok(_variableChannels, _programComponentUIds, _breakpoints);
		return failure();
	}
}
