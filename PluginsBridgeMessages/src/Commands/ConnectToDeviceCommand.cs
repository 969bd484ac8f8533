/*
 * Command built on the non-generic Command base, so it carries no return address: just the
 * settings component id and the plugin URN.
 */
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class ConnectToDeviceCommand(Guid settingsComponentUId, Urn connectionSettingsPluginUrn) : Command
{
    public Guid SettingsComponentUId { get; } = settingsComponentUId;
    public Urn ConnectionSettingsPluginUrn { get; } = connectionSettingsPluginUrn;
}
