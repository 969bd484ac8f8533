/*
 * Event carrying only the program component id, with no file name.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class ProgramMonitoringStoppedEvent(Guid programComponentUId) : Event
{
    public Guid ProgramComponentUId { get; } = programComponentUId;
}
