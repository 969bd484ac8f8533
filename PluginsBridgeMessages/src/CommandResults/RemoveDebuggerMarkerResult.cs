/*
 * Reports whether removing a debugger marker succeeded. The readonly flag is hidden, so callers
 * branch through Handle, which returns the task of onOk or onFailure.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class RemoveDebuggerMarkerResult : Message
{
	private readonly bool _isFailure;

	private RemoveDebuggerMarkerResult(bool isFailure)
	{
		_isFailure = isFailure;
	}

	public static RemoveDebuggerMarkerResult AsSuccess()
	{
		return new RemoveDebuggerMarkerResult(false);
	}

	public static RemoveDebuggerMarkerResult AsFailure()
	{
		return new RemoveDebuggerMarkerResult(true);
	}

	public Task Handle(Func<Task> onOk, Func<Task> onFailure)
	{
		if (!_isFailure)
			return onOk();
		return onFailure();
	}
}
