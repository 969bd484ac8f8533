/*
 * Reply to creating a component from files, giving the new component's id on success.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class CreateComponentByFileNamesResult : Message
{
	public Guid ComponentUId { get; }
	public bool IsFailure { get; init; }
	
	/// <summary>
	/// A null id becomes Guid.Empty, so AsFailure yields an empty id alongside IsFailure set to
	/// true.
	/// </summary>
	private CreateComponentByFileNamesResult(Guid? componentUId = null)
	{
		ComponentUId = componentUId ?? Guid.Empty;
	} 
	
	public static CreateComponentByFileNamesResult AsSuccess(Guid componentUId)
	{
		return new CreateComponentByFileNamesResult(componentUId);
	}
	
	public static CreateComponentByFileNamesResult AsFailure()
	{
		return new CreateComponentByFileNamesResult { IsFailure = true };
	}
}
