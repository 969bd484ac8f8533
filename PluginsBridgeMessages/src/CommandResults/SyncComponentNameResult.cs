/*
 * Reports whether syncing a component name succeeded through a public IsFailure flag, which one of
 * the two factories sets.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class SyncComponentNameResult: Message
{
	public bool IsFailure { get; }

	private SyncComponentNameResult(bool isFailure)
	{
		IsFailure = isFailure;
	}

	public static SyncComponentNameResult AsSuccess()
	{
		return new SyncComponentNameResult(false);
	}

	public static SyncComponentNameResult AsFailure()
	{
		return new SyncComponentNameResult(true);
	}
}
