/*
 * Command to rename a component's file after its component name. It takes a raw return channel and
 * wraps it in a new ReturnAddressHeader itself, and both of its properties stay settable.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class ChangeFileNameByComponentNameCommand(
    IMessageChannel<ChangeFileNameByComponentNameResult> returnChannel,
    Guid componentUId,
    Urn pluginUrn
) : Command<ReturnAddressHeader<ChangeFileNameByComponentNameResult>>(new ReturnAddressHeader<ChangeFileNameByComponentNameResult>(returnChannel))
{
    public Guid ComponentUId { get; set; } = componentUId;

    public Urn PluginUrn { get; set; } = pluginUrn;
}
