using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

/// <summary>
/// Reports whether removing online variables succeeded; the flag is private and readonly, and
/// Handle runs exactly one of onOk or onFailure and returns its task.
/// </summary>
public sealed class RemoveOnlineVariablesResult : Message
{
	private readonly bool _isFailure;

	private RemoveOnlineVariablesResult(bool isFailure)
	{
		_isFailure = isFailure;
	}

	public static RemoveOnlineVariablesResult AsSuccess()
	{
		return new RemoveOnlineVariablesResult(false);
	}

	public static RemoveOnlineVariablesResult AsFailure()
	{
		return new RemoveOnlineVariablesResult(true);
	}

	public Task Handle(Func<Task> onOk, Func<Task> onFailure)
	{
		if (!_isFailure)
			return onOk();
		return onFailure();
	}
}
