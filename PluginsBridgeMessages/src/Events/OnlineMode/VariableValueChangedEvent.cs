/*
 * Event carrying a variable's new value as text with forced and write-immediately flags. The
 * constructor takes isForced before isWriteImmediately, the reverse of the property order.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class VariableValueChangedEvent(Guid variableUId, string newValue, bool isForced, bool isWriteImmediately) : Event
{
    public Guid VariableUId { get; } = variableUId;
    public string NewValue { get; } = newValue;
    public bool IsWriteImmediately { get; } = isWriteImmediately;
    public bool IsForced { get; } = isForced;
}
