/*
 * Subtype of BuildedPouComponent with no members of its own, so only its type sets it apart from
 * other BuildedPouComponent instances.
 */
namespace PluginsBridge.Messages;

public class BuildedProgramComponent : BuildedPouComponent
{
    public BuildedProgramComponent(Guid uniqueId, string name, string fileName, string sourceCode) 
        : base(uniqueId, name, fileName, sourceCode)
    {
    }
}
