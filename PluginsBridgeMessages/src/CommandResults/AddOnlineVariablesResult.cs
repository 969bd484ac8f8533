using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

/// <summary>
/// Reports whether adding online variables succeeded; Handle runs exactly one of onOk or
/// onFailure and returns its task.
/// </summary>
public sealed class AddOnlineVariablesResult : Message
{
	private readonly bool _isFailure;

	private AddOnlineVariablesResult(bool isFailure)
	{
		_isFailure = isFailure;
	}

	public static AddOnlineVariablesResult AsSuccess()
	{
		return new AddOnlineVariablesResult(false);
	}

	public static AddOnlineVariablesResult AsFailure()
	{
		return new AddOnlineVariablesResult(true);
	}

	public Task Handle(Func<Task> onOk, Func<Task> onFailure)
	{
		if (!_isFailure)
			return onOk();
		return onFailure();
	}
}
