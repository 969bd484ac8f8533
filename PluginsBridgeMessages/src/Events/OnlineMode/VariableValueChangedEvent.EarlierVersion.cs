/*
 * Event reporting a new value for a variable, given as a string, with flags for forcing and for
 * writing immediately.
 */
using MessageBus;
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages.Events.OnlineMode;

/// <summary>
/// Данное событие информирует о том, что у переменной изменилось значение
/// </summary>
public sealed class VariableValueChangedEvent: Event
{
    public Guid VariableUId { get; }
    
    public string NewValue { get; }
    
    public bool IsWriteImmediately { get; }
    
    public bool IsForced { get; }
    
    /// <summary>
    /// Takes isForced before isWriteImmediately, the reverse of the property order, so positional
    /// bool arguments must follow that order; no argument is checked, so Guid.Empty and null values
    /// pass through.
    /// </summary>
    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public VariableValueChangedEvent(Guid variableUId, string newValue, bool isForced, bool isWriteImmediately)
    {
        VariableUId = variableUId;
        NewValue = newValue;
        IsForced = isForced;
        IsWriteImmediately = isWriteImmediately;
    }
}
