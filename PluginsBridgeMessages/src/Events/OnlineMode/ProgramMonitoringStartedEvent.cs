/*
 * Event carrying a program component's id and the file name being monitored.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class ProgramMonitoringStartedEvent(Guid programComponentUId, string fileName) : Event
{
    public string FileName { get; } = fileName;
    public Guid ProgramComponentUId { get; } = programComponentUId;
}
