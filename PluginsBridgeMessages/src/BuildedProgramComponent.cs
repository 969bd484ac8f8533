/*
 * Program build result that adds nothing to the file name and source it inherits.
 */
namespace PluginsBridge.Messages;

public class BuildedProgramComponent(Guid uniqueId, string name, string fileName, string sourceCode) : BuildedPouComponent(uniqueId, name, fileName, sourceCode);
