/*
 * Immutable value-type pair of line and offset, used as a range endpoint.
 */
namespace PluginsBridge.Messages;

public readonly struct DocumentPosition(uint line, uint offset)
{
    public uint Line { get; } = line;
    public uint Offset { get; } = offset;
}
