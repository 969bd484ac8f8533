/*
 * Plain event carrying the breakpoints just added, as one immutable batch.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class BreakpointsAddedEvent(ImmutableArray<Breakpoint> breakpoints) : Event
{
    public ImmutableArray<Breakpoint> Breakpoints { get; } = breakpoints;
}
