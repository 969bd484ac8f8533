/*
 * Event announcing online mode for a set of programs, giving their names and component ids
 * together with a System.Threading.Channels channel of OnlineVariable items. The channel instance
 * is handed over as is, so the sender and every receiver of this event share one channel object.
 */
using EditorModule.Messages.OnlineMode;
using MessageBus;
using System.Collections.Immutable;
using System.Threading.Channels;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class ProgramsOnlineModeEnabledEvent: Event
{
    public Channel<OnlineVariable> VariableChannel { get; }

    public ImmutableArray<string> ProgramNames { get; }

    public ImmutableArray<Guid> ProgramComponentUIds { get; }

    public ProgramsOnlineModeEnabledEvent(
        Channel<OnlineVariable> variableChannel,
        ImmutableArray<string> programNames,
        ImmutableArray<Guid> programComponentUIds)
    {
        VariableChannel = variableChannel;
        ProgramNames = programNames;
        ProgramComponentUIds = programComponentUIds;
    }
}
