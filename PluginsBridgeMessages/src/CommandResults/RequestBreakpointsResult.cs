/*
 * Reply carrying the current breakpoints on success.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class RequestBreakpointsResult : Message
{
	private readonly bool _isFailure;
	private readonly ImmutableArray<Breakpoint> _breakpoints;

	private RequestBreakpointsResult(ImmutableArray<Breakpoint> breakpoints)
	{
		_isFailure = false;
		_breakpoints = breakpoints;
	}

	/// <summary>
	/// The parameterless constructor marks failure and leaves _breakpoints as a default
	/// ImmutableArray, which is never passed because Handle calls only failure in that case.
	/// </summary>
	private RequestBreakpointsResult()
	{
		_isFailure = true;
	}

	public static RequestBreakpointsResult AsSuccess(ImmutableArray<Breakpoint> breakpoints)
	{
		return new RequestBreakpointsResult(breakpoints);
	}

	public static RequestBreakpointsResult AsFailure()
	{
		return new RequestBreakpointsResult();
	}

	public Task Handle(Func<ImmutableArray<Breakpoint>, Task> ok, Func<Task> failure)
	{
		if (!_isFailure)
			return ok(_breakpoints);
		return failure();
	}
}
