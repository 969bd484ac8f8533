/*
 * Command naming a connection-settings component and its plugin URN for connecting to a device. It
 * derives from the non-generic Command and passes no header, unlike the commands that expect a
 * typed reply.
 */
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class ConnectToDeviceCommand: Command
{
    public Guid SettingsComponentUId { get; }

    public Urn ConnectionSettingsPluginUrn { get; } 

    public ConnectToDeviceCommand(
        Guid settingsComponentUId,
        Urn connectionSettingsPluginUrn)
    {
        SettingsComponentUId = settingsComponentUId;

        ConnectionSettingsPluginUrn = connectionSettingsPluginUrn;
    }
}
