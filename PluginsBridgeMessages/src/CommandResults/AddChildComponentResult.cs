/*
 * Reports only whether adding a child component succeeded; because the constructor is private,
 * AsSuccess and AsFailure are the only ways to build one.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class AddChildComponentResult : Message
{
	public bool IsFailure { get; }

	private AddChildComponentResult(bool isFailure)
	{
		IsFailure = isFailure;
	}

	public static AddChildComponentResult AsSuccess()
	{
		return new AddChildComponentResult(false);
	}

	public static AddChildComponentResult AsFailure()
	{
		return new AddChildComponentResult(true);
	}
}
