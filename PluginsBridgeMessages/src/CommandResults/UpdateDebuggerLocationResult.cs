using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

/// <summary>
/// Reports whether updating the debugger location succeeded; the flag is fixed at construction, and
/// Handle returns the task of onOk or onFailure.
/// </summary>
public class UpdateDebuggerLocationResult : Message
{
	private readonly bool _isFailure;

	private UpdateDebuggerLocationResult(bool isFailure)
	{
		_isFailure = isFailure;
	}

	public static UpdateDebuggerLocationResult AsSuccess()
	{
		return new UpdateDebuggerLocationResult(false);
	}

	public static UpdateDebuggerLocationResult AsFailure()
	{
		return new UpdateDebuggerLocationResult(true);
	}

	public Task Handle(Func<Task> onOk, Func<Task> onFailure)
	{
		if (!_isFailure)
			return onOk();
		return onFailure();
	}
}
