/*
 * Command asking the plugin at PluginUrn to build component ComponentUId. The header type ties the
 * reply to BuildProjectComponentResult, which holds either the built component or a failure.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class BuildProjectComponentCommand : Command<ReturnAddressHeader<BuildProjectComponentResult>>
{
    public Guid ComponentUId { get; }

    public Urn PluginUrn { get; }

    public BuildProjectComponentCommand(
        ReturnAddressHeader<BuildProjectComponentResult> header, 
        Guid componentUId, 
        Urn pluginUrn) 
        : base(header)
    {
        ComponentUId = componentUId;
        PluginUrn = pluginUrn;
    }
}
