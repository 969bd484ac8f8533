/*
 * Reply to rolling back a component's changes, carrying the ProjectComponent on success.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class RollbackComponentChangesResult : Message
{
	private ProjectComponent? _component;
	private bool _isFailure;
	private RollbackComponentChangesResult() { }

	public static RollbackComponentChangesResult AsSuccess(ProjectComponent component)
	{
		return new RollbackComponentChangesResult { _component = component, _isFailure = false };
	}
	
	public static RollbackComponentChangesResult AsFailure()
	{
		return new RollbackComponentChangesResult { _isFailure = true };
	}
	
	public Task Handle(Func<ProjectComponent, Task> ok, Func<Task> failure)
	{
		// The null-forgiving operator relies on AsSuccess being the only path that leaves
		// _isFailure false, and AsSuccess always stores the component it is given.
		if (!_isFailure)
			return ok(_component!);
		return failure();
	}
}
