/*
 * Mirror of the added event: the batch of breakpoints that were removed.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public sealed class BreakpointsRemovedEvent(ImmutableArray<Breakpoint> breakpoints) : Event
{
    public ImmutableArray<Breakpoint> Breakpoints { get; } = breakpoints;
}
