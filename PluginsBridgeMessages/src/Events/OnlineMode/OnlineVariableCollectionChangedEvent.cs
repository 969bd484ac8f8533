/*
 * Event carrying a component id and an array of owner variable ids; neither value is validated,
 * and the array may be empty. PluginUrn names the plugin that raised it.
 */
using System.Collections.Immutable;
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class OnlineVariableCollectionChangedEvent(ImmutableArray<Guid> ownerVariableUIds, Guid componentUId, Urn pluginUrn) : Event
{
    public ImmutableArray<Guid> OwnerVariableUIds { get; } = ownerVariableUIds;
    public Guid ComponentUId { get; } = componentUId;
    public Urn PluginUrn { get; } = pluginUrn;
}
