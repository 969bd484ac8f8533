/*
 * Reports whether clearing all breakpoints succeeded; only AsFailure sets the private flag, and
 * Handle returns the task of the matching callback.
 */
using System.Threading.Channels;
using MessageBus;
using PluginsBridge.Messages.Commands;

namespace PluginsBridge.Messages.CommandResults;

public sealed class RemoveAllBreakpointsResult : Message
{
	private bool _isFailure;

	private RemoveAllBreakpointsResult()
	{
	}

	public static RemoveAllBreakpointsResult AsSuccessfully()
	{
		return new RemoveAllBreakpointsResult();
	}

	public static RemoveAllBreakpointsResult AsFailure()
	{
		return new RemoveAllBreakpointsResult { _isFailure = true };
	}

	/// <summary>
	/// The flag defaults to false, so a result from AsSuccessfully routes to ok.
	/// </summary>
	public Task Handle(Func<Task> ok, Func<Task> failure)
	{
		if (!_isFailure)
			return ok();
		return failure();
	}
}
