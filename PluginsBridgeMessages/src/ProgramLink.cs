/*
 * Refers to a program by name, together with its order number.
 */
namespace PluginsBridge.Messages;

public sealed class ProgramLink(string programName, int order)
{
    public string ProgramName { get; } = programName;
    public int Order { get; } = order;
}
