/*
 * Command to build one component, chosen by component id and plugin URN; the return address header
 * types the reply as BuildProjectComponentResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class BuildProjectComponentCommand(ReturnAddressHeader<BuildProjectComponentResult> header, Guid componentUId, Urn pluginUrn) 
: Command<ReturnAddressHeader<BuildProjectComponentResult>>(header)
{
    public Guid ComponentUId { get; } = componentUId;

    public Urn PluginUrn { get; } = pluginUrn;
}
