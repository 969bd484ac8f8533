/*
 * Component for a program, holding its unique id and its name.
 */
namespace PluginsBridge.Messages;

public class ProgramComponent(Guid uniqueId, string name) : ProjectComponent(uniqueId)
{
    public string Name { get; } = name;
}
