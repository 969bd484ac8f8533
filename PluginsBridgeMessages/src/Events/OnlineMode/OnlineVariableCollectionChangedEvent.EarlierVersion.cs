using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

/// <summary>
/// Данное событие информирует о том, что изменилась коллекция переменных online-режима
/// </summary>
public sealed class OnlineVariableCollectionChangedEvent: Event
{
    public ImmutableArray<Guid> OwnerVariableUIds { get; }

    /// <summary>
    /// Guid-строки компонента, в котором стало невалидным построение
    /// </summary>
    public Guid ComponentUId { get; }

    public OnlineVariableCollectionChangedEvent(ImmutableArray<Guid> ownerVariableUIds, Guid componentUId)
    {
        OwnerVariableUIds = ownerVariableUIds;
        ComponentUId = componentUId;
    }
}
