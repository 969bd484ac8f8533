/*
 * Reply to a build request, holding the BuildedProjectComponent on success.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class BuildProjectComponentResult : Message
{
	public BuildedProjectComponent? Component { get; }
	public bool IsFailure { get; }

	private BuildProjectComponentResult(BuildedProjectComponent? component)
	{
		Component = component;
		// Failure is derived from a null component rather than stored separately, so Component is
		// non-null exactly when IsFailure is false.
		IsFailure = component is null;
	}

	public static BuildProjectComponentResult AsFailure()
	{
		return new BuildProjectComponentResult(null);
	}

	public static BuildProjectComponentResult AsSuccess(BuildedProjectComponent component)
	{
		return new BuildProjectComponentResult(component);
	}
}
