/*
 * Settings of one channel: its id, current and default values, an optional input-switch flag and
 * nested sub-channels of any channel property kind.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class ChannelProperty : BaseChannelProperty
{
    public string? Value { get; init; }
    public string? DefaultValue { get; init; }
    public bool? IsSwitchableAsInput { get; init; }
    public ImmutableArray<BaseChannelProperty> SubChannels { get; init; }
    public int ChannelId { get; init; }
}
