/*
 * Reply to verifying a component. Success carries the component id, which Handle passes to ok;
 * failure leaves the id at Guid.Empty and calls failure with no argument.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class VerifyComponentResult : Message
{
	private Guid _componentUId;
	private bool _isFailure;
	private VerifyComponentResult() { }

	public static VerifyComponentResult AsSuccess(Guid componentUId)
	{
		return new VerifyComponentResult { _componentUId = componentUId };
	}
	
	public static VerifyComponentResult AsFailure()
	{
		return new VerifyComponentResult { _isFailure = true };
	}
	
	public Task Handle(Func<Guid, Task> ok, Func<Task> failure)
	{
		if (!_isFailure)
			return ok(_componentUId);
		return failure();
	}
}
