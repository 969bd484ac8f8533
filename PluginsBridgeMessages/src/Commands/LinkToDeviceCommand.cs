/*
 * Command linking a slave device component to an external device through a tag map string, sent to
 * the plugin named by URN. None of its values is checked, and the reply type is
 * LinkToDeviceResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class LinkToDeviceCommand(ReturnAddressHeader<LinkToDeviceResult> header, string tagMap, Guid slaveDeviceComponentUId, Guid externalDeviceUId, Urn pluginUrn) 
: Command<ReturnAddressHeader<LinkToDeviceResult>>(header)
{
    public string TagMap { get; } = tagMap;
    public Guid SlaveDeviceComponentUId { get; } = slaveDeviceComponentUId;
    public Guid ExternalDeviceUId { get; } = externalDeviceUId;
    public Urn PluginUrn { get; } = pluginUrn;
}
