using System;
using System.Diagnostics.CodeAnalysis;
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

/// <summary>
/// Данное событие информирует о том, что сброшено форсирование переменной
/// </summary>
public sealed class VariableForcingResetEvent: Event
{
    public Guid VariableUId { get; }
    
    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public VariableForcingResetEvent(Guid variableUId)
    {
        VariableUId = variableUId;
    }
}
