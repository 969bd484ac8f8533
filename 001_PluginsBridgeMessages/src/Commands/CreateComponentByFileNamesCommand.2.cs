using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class CreateComponentByFileNamesCommand: 
    Command<ReturnAddressHeader<CreateComponentByFileNamesResult>>
{
    public Urn PluginUrn { get; }

    public Guid ComponentUId { get; }

    public ImmutableArray<string> FileNames { get; }

    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Пусть будет>")]
    public CreateComponentByFileNamesCommand(
        ReturnAddressHeader<CreateComponentByFileNamesResult> header,
        Urn pluginUrn,
        Guid componentUId,
        ImmutableArray<string> fileNames) : base(header)
    {
        PluginUrn = pluginUrn;

        ComponentUId = componentUId;
        FileNames = fileNames;
    }
}
