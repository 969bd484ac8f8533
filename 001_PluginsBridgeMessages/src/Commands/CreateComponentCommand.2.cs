using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class CreateComponentCommand: Command<ReturnAddressHeader<CreateComponentResult>>
{
    public Urn PluginUrn { get; }

    public string ComponentName { get; }

    public Guid ComponentUId { get; }

    public string ComponentPath { get; }

    public IImmutableList<TargetComponent> TargetComponents { get; }

    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly",
        Justification = "Пусть будет")]
    public CreateComponentCommand(
        ReturnAddressHeader<CreateComponentResult> header,
        Urn pluginUrn,
        string componentName,
        Guid componentUId,
        string componentPath,
        IImmutableList<TargetComponent> targetComponents) : base(header)
    {
        PluginUrn = pluginUrn;
        ComponentName = componentName;
        ComponentUId = componentUId;
        ComponentPath = componentPath;
        TargetComponents = targetComponents;
    }
}
