/*
 * Immutable breakpoint location: the component and file it belongs to, a line and offset within
 * that file, and whether it is enabled.
 */
namespace PluginsBridge.Messages;

public class Breakpoint(Guid componentUId, string fileName, uint lineNumber, uint offset, bool isEnabled)
{
    public Guid ComponentUId { get; } = componentUId;
    public string FileName { get; } = fileName;
    public uint LineNumber { get; } = lineNumber;
    public uint Offset { get; } = offset;
    public bool IsEnabled { get; } = isEnabled;
}
