/*
 * Build result that adds a file name and that file's source code to a named component.
 */
namespace PluginsBridge.Messages;

public class BuildedPouComponent(Guid uniqueId, string name, string fileName, string sourceCode) : BuildedProjectComponent(uniqueId, name)
{
    public string FileName { get; } = fileName;
    public string SourceCode { get; } = sourceCode;
}
