/*
 * Reports only whether linking to a device succeeded; because the constructor is private,
 * AsSuccess and AsFailure are the only ways to build one.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class LinkToDeviceResult : Message
{
	public bool IsFailure { get; }

	private LinkToDeviceResult(bool isFailure)
	{
		IsFailure = isFailure;
	}

	public static LinkToDeviceResult AsSuccess()
	{
		return new LinkToDeviceResult(false);
	}

	public static LinkToDeviceResult AsFailure()
	{
		return new LinkToDeviceResult(true);
	}
}
