/*
 * Command asking the plugin at PluginUrn to verify component ComponentUId; the header type names
 * VerifyComponentResult as the reply. Arguments are stored without checks.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class VerifyComponentCommand: Command<ReturnAddressHeader<VerifyComponentResult>>
{
    public Guid ComponentUId { get; }
    
    public Urn PluginUrn { get; }

    public VerifyComponentCommand(
        ReturnAddressHeader<VerifyComponentResult> header, 
        Guid componentUId, 
        Urn pluginUrn) 
        : base(header)
    {
        ComponentUId = componentUId;
        PluginUrn = pluginUrn;
    }
}
