/*
 * Reply to opening a component from files. Success carries the ProjectComponent and its target
 * connection groups, and failure carries the id of the component that failed to open. Handle
 * routes each case to its own callback.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed partial class OpenComponentFromFileResult : Message
{
	internal bool IsFailure { get; private init; }
	internal ProjectComponent? Component { get; private init; }
	internal Guid ComponentUid { get; private init; }
	internal ImmutableArray<string> TargetConnectionGroups { get;  private init; }

	private OpenComponentFromFileResult()
	{
	}
	
	public static OpenComponentFromFileResult AsFailure(Guid componentUid)
	{
		return new OpenComponentFromFileResult { IsFailure = true , ComponentUid = componentUid};
	}

	public static OpenComponentFromFileResult AsSuccess(ProjectComponent? component, ImmutableArray<string> connectionGroups)
	{
		return new OpenComponentFromFileResult { Component = component , TargetConnectionGroups = connectionGroups};
	}
	
	/// <summary>
	/// On failure ComponentUid is passed; on success the stored component and groups are passed,
	/// and ComponentUid stays Guid.Empty.
	/// </summary>
	public Task Handle(Func<ProjectComponent, ImmutableArray<string>, Task> ok, Func<Guid, Task> failure)
	{
		if (!IsFailure)
			return ok(Component, TargetConnectionGroups);
		return failure(ComponentUid);
	}
}
