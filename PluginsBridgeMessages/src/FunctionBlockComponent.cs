/*
 * Sealed component that adds only a name to its unique id.
 */
namespace PluginsBridge.Messages;

public sealed class FunctionBlockComponent(Guid uniqueId, string name) : ProjectComponent(uniqueId)
{
    public string Name { get; } = name;
}
