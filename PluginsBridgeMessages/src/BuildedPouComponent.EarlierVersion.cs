/*
 * Built project component that adds a file name and source code text to the id and name inherited
 * from BuildedProjectComponent. Both strings are stored unchecked.
 */
namespace PluginsBridge.Messages;

public class BuildedPouComponent : BuildedProjectComponent
{
    public string FileName { get; }
    public string SourceCode { get; }

    public BuildedPouComponent(Guid uniqueId, string name, string fileName, string sourceCode)
        : base(uniqueId, name)
    {
        FileName = fileName;
        SourceCode = sourceCode;
    }
}
