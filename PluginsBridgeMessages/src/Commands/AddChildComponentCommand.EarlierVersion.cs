/*
 * Command asking to attach a child ProjectComponent under the parent component ParentComponentUId,
 * addressed to the plugin at ParentPluginUrn. The header's type argument ties the reply to
 * AddChildComponentResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class AddChildComponentCommand : Command<ReturnAddressHeader<AddChildComponentResult>>
{
    public Guid ParentComponentUId { get; }

    /// <summary>
    /// Typed as the base ProjectComponent, so any subtype, such as CyclicTaskComponent, can be
    /// sent; its runtime type tells the receiver which kind is being added.
    /// </summary>
    public ProjectComponent ChildComponent { get; }

    public Urn ParentPluginUrn { get; }

    public AddChildComponentCommand(
        ReturnAddressHeader<AddChildComponentResult> header, 
        Guid parentComponentUId, 
        ProjectComponent childComponent, 
        Urn parentPluginUrn)
        : base(header)
    {
        ParentComponentUId = parentComponentUId;
        ChildComponent = childComponent;
        ParentPluginUrn = parentPluginUrn;
    }
}
