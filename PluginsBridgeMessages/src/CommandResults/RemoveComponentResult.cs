/*
 * Reports whether removing a component succeeded through the public IsFailure flag, which one of
 * the two factories sets once in the private constructor.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class RemoveComponentResult : Message
{
	public bool IsFailure { get; }

	private RemoveComponentResult(bool isFailure)
	{
		IsFailure = isFailure;
	}

	public static RemoveComponentResult AsSuccess()
	{
		return new RemoveComponentResult(false);
	}

	public static RemoveComponentResult AsFailure()
	{
		return new RemoveComponentResult(true);
	}
}
