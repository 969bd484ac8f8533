/*
 * Describes one bit of a bitmask channel by channel id and bit number, with an optional value and
 * input-switch flag.
 */
namespace PluginsBridge.Messages;

public class BitChannelProperty : BaseChannelProperty
{
    public string? Value { get; init; }
    public bool? IsSwitchableAsInput { get; init; }
    public int BitmaskChannelId { get; init; }
    public int BitNumber { get; init; }
}
