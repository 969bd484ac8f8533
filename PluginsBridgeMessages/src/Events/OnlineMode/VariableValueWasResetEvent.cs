/*
 * Event naming, by id, the variable whose value was reset.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class VariableValueWasResetEvent(Guid variableUId) : Event
{
    public Guid VariableUId { get; } = variableUId;
}
