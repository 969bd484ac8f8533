/*
 * Event identifying one variable by id, with no other data.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class VariableForcingResetEvent(Guid variableUId) : Event
{
    public Guid VariableUId { get; } = variableUId;
}
