/*
 * Sealed component carrying a unique id and a name, nothing more.
 */
namespace PluginsBridge.Messages;

public sealed class FunctionComponent(Guid uniqueId, string name) : ProjectComponent(uniqueId)
{
    public string Name { get; } = name;
}
