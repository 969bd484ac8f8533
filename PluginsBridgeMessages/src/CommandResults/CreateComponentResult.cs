/*
 * Reply to creating a component. Success carries the ProjectComponent, its file names and its
 * target connection groups; failure carries only the id of the component that could not be
 * created. The data is internal with private init, so outside the assembly it is reached only
 * through Handle.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class CreateComponentResult : Message
{
	internal Guid ComponentUId { get; private init; }
	internal ProjectComponent? Component { get; private init; }
	internal ImmutableArray<string> FileNames { get;  private init; }
	internal ImmutableArray<string> TargetConnectionGroups { get;  private init; }
	private bool _isFailure;

	private CreateComponentResult()
	{
	}
	
	public static CreateComponentResult AsSuccess(ProjectComponent component, 
		ImmutableArray<string> fileNames, 
		ImmutableArray<string> targetConnectionGroups)
	{
		return new CreateComponentResult
		{
			Component = component,
			FileNames = fileNames,
			TargetConnectionGroups = targetConnectionGroups
		};
	}

	public static CreateComponentResult AsFailure(Guid componentUId)
	{
		return new CreateComponentResult { _isFailure = true, ComponentUId = componentUId };
	}

	/// <summary>
	/// Picks one callback by _isFailure: success passes the three stored values, failure passes the
	/// stored id, and the other branch's values are never passed.
	/// </summary>
	public Task Handle(
		Func<ProjectComponent, 
		ImmutableArray<string>, 
		ImmutableArray<string>, Task> ok, Func<Guid, Task> failure)
	{
		if (!_isFailure)
			return ok(Component, FileNames, TargetConnectionGroups);
		return failure(ComponentUId);
	}
}
