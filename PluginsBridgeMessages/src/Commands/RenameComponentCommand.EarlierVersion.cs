/*
 * Command asking the plugin at PluginUrn to rename component ComponentUId to NewName, with the
 * reply typed as RenameComponentResult through the header. Nothing is validated here, so empty or
 * whitespace names pass through.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class RenameComponentCommand : Command<ReturnAddressHeader<RenameComponentResult>>
{
    public Guid ComponentUId { get; }

    public Urn PluginUrn { get; }

    public string NewName { get; }

    public RenameComponentCommand(
        ReturnAddressHeader<RenameComponentResult> header,
        Guid componentUId,
        Urn pluginUrn,
        string newName)
        : base(header)
    {
        ComponentUId = componentUId;
        PluginUrn = pluginUrn;

        NewName = newName;
    }
}
