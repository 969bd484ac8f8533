/*
 * Reply message to a build request. The constructor is private, so instances come only from
 * AsSuccess or AsFailure.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class BuildProjectComponentResult: Message
{
    public BuildedProjectComponent? Component { get; }
    
    public bool IsFailure { get; }

    private BuildProjectComponentResult(BuildedProjectComponent? component)
    {
        Component = component;
        // Failure is derived only from a null component, so a null passed to AsSuccess at runtime
        // also yields IsFailure true.
        IsFailure = component == null;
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
