/*
 * Reports whether leaving online mode succeeded; callers react through Handle, which runs ok or
 * failure, and the success factory is named AsSuccessfully.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class DisableOnlineModeResult : Message
{
	private bool _isFailure;

	private DisableOnlineModeResult()
	{
	}

	public static DisableOnlineModeResult AsSuccessfully()
	{
		return new DisableOnlineModeResult();
	}

	public static DisableOnlineModeResult AsFailure()
	{
		return new DisableOnlineModeResult { _isFailure = true };
	}

	public Task Handle(Func<Task> ok, Func<Task> failure)
	{
		if (!_isFailure)
			return ok();
		return failure();
	}
}
