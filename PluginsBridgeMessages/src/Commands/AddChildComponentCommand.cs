/*
 * Command asking for a child component to be added under a parent component, addressed to the
 * parent's plugin by URN. The type argument of its header fixes the reply type as
 * AddChildComponentResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class AddChildComponentCommand(ReturnAddressHeader<AddChildComponentResult> header, Guid parentComponentUId, ProjectComponent childComponent, Urn parentPluginUrn) 
: Command<ReturnAddressHeader<AddChildComponentResult>>(header)
{
    public Guid ParentComponentUId { get; } = parentComponentUId;
    public ProjectComponent ChildComponent { get; } = childComponent;
    public Urn ParentPluginUrn { get; } = parentPluginUrn;
}
