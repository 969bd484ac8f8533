/*
 * Property taken from a channel, with current and default value strings, a nullable
 * switchable-as-input flag that allows three states, a bit-mask flag and an integer channel id.
 * SubChannels nest the same type to any depth.
 */
namespace PluginsBridge.Messages;

public class ChannelProperty
{
    public string Value { get; }
    public string DefaultValue { get; }
    public bool? IsSwitchableAsInput { get; }
    
    public IReadOnlyCollection<ChannelProperty> SubChannels { get; }
    
    public bool IsBitMask { get; }
    public int ChannelId { get; }
    
    public ChannelProperty(
        string value, 
        string defaultValue, 
        bool? isSwitchableAsInput,
        IEnumerable<ChannelProperty> subChannels, 
        bool isBitMask,
        int channelId)
    {
        Value = value;
        DefaultValue = defaultValue;
        IsSwitchableAsInput = isSwitchableAsInput;

        IsBitMask = isBitMask;
        // ToArray copies the sequence once, so later changes to the caller's source do not reach
        // SubChannels; a null sequence throws ArgumentNullException.
        SubChannels = subChannels.ToArray();

        ChannelId = channelId;
    }
}
