/*
 * Reports whether showing the debugger location succeeded; the private readonly flag is read only
 * by Handle, which returns the task of onOk or onFailure.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class ShowDebuggerLocationResult : Message
{
	private readonly bool _isFailure;

	private ShowDebuggerLocationResult(bool isFailure)
	{
		_isFailure = isFailure;
	}

	public static ShowDebuggerLocationResult AsSuccess()
	{
		return new ShowDebuggerLocationResult(false);
	}

	public static ShowDebuggerLocationResult AsFailure()
	{
		return new ShowDebuggerLocationResult(true);
	}

	public Task Handle(Func<Task> onOk, Func<Task> onFailure)
	{
		if (!_isFailure)
			return onOk();
		return onFailure();
	}
}
