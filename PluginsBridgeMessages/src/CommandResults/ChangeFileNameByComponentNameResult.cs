/*
 * Reports the outcome of changing a component's file name to match its name. The state is private
 * and is read only through Handle, which routes to one of two callbacks.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class ChangeFileNameByComponentNameResult : Message
{
	private bool _isFailure;
	private Guid _componentUId;
	private string _newFileName;

	private ChangeFileNameByComponentNameResult()
	{
	}

	public static ChangeFileNameByComponentNameResult AsSuccess(Guid componentUId, string newName)
	{
		return new ChangeFileNameByComponentNameResult { _componentUId = componentUId, _newFileName = newName };
	}

	public static ChangeFileNameByComponentNameResult AsFailure()
	{
		return new ChangeFileNameByComponentNameResult { _isFailure = true };
	}
	
	/// <summary>
	/// Returns the chosen callback's task; on failure the id and file name are never read.
	/// </summary>
	public Task Handle(Func<Guid, string, Task> ok, Func<Task> failure)
	{
		if (!_isFailure)
			return ok(_componentUId, _newFileName);
		return failure();
	}
}
