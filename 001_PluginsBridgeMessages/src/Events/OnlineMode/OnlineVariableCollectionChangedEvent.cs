/*
 * Event carrying a component id and an array of owner variable ids; neither value is validated,
 * and the array may be empty.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class OnlineVariableCollectionChangedEvent(ImmutableArray<Guid> ownerVariableUIds, Guid componentUId) : Event
{
    public ImmutableArray<Guid> OwnerVariableUIds { get; } = ownerVariableUIds;
    public Guid ComponentUId { get; } = componentUId;
}
