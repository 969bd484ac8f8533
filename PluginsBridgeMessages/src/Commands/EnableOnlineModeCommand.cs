/*
 * Command to enter online mode for a session, carrying every possible breakpoint range. Like the
 * file-rename command, it wraps a raw return channel in a new ReturnAddressHeader itself.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;

namespace PluginsBridge.Messages.Commands;

public class EnableOnlineModeCommand(
    IMessageChannel<EnableOnlineModeResult> returnChannel, 
    ImmutableArray<PossibleBreakpoint> possibleBreakpoints, 
    int sessionId)
: Command<ReturnAddressHeader<EnableOnlineModeResult>>(new ReturnAddressHeader<EnableOnlineModeResult>(returnChannel))
{
    public ImmutableArray<PossibleBreakpoint> PossibleBreakpoints { get; } = possibleBreakpoints;
    public int SessionId { get; } = sessionId;
}
