/*
 * Command to create a named component with a given id at a path, inside the plugin named by URN.
 * Target components arrive as an immutable list of trees, and each node's children are already
 * copied into arrays. The reply type is CreateComponentResult.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class CreateComponentCommand(ReturnAddressHeader<CreateComponentResult> header, Urn pluginUrn, string componentName, Guid componentUId, string componentPath, IImmutableList<TargetComponent> targetComponents) 
: Command<ReturnAddressHeader<CreateComponentResult>>(header)
{
    public Urn PluginUrn { get; } = pluginUrn;
    public string ComponentName { get; } = componentName;
    public Guid ComponentUId { get; } = componentUId;
    public string ComponentPath { get; } = componentPath;
    public IImmutableList<TargetComponent> TargetComponents { get; } = targetComponents;
}
