using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class RemoveComponentCommand : Command<ReturnAddressHeader<RemoveComponentResult>>
{
    public Guid ComponentUId { get; }

    public Urn PluginUrn { get; }

    public RemoveComponentCommand(
        Guid componentUId,
        ReturnAddressHeader<RemoveComponentResult> header,
        Urn pLuginUrn) : base(header)
    {
        ComponentUId = componentUId;
        PluginUrn = pLuginUrn;
    }
}
