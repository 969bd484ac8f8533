/*
 * Command asking the plugin named by URN to create a component with a given id from a list of file
 * names. The reply arrives as CreateComponentByFileNamesResult through the header's return
 * address.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class CreateComponentByFileNamesCommand(ReturnAddressHeader<CreateComponentByFileNamesResult> header, Urn pluginUrn, Guid componentUId, ImmutableArray<string> fileNames) 
: Command<ReturnAddressHeader<CreateComponentByFileNamesResult>>(header)
{
    public Urn PluginUrn { get; } = pluginUrn;
    public Guid ComponentUId { get; } = componentUId;
    public ImmutableArray<string> FileNames { get; } = fileNames;
}
