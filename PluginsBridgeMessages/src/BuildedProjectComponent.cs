/*
 * Named build result, the base that program, standard and task build results extend.
 */
namespace PluginsBridge.Messages;

public class BuildedProjectComponent(Guid uniqueId, string name) : ProjectComponent(uniqueId)
{
    public string Name { get; } = name;
}
