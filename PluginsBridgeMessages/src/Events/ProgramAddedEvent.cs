/*
 * Plain event for a new program, with no project id; the init setter on ProgramName lets an
 * initializer replace the constructor value.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events;

public class ProgramAddedEvent(Guid componentUId, string programName) : Event
{
    public Guid ComponentUId { get; } = componentUId;
    public string ProgramName { get; init; } = programName;
}
