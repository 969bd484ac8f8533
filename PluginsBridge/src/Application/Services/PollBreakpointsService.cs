/*
 * Asks every plugin at once for its breakpoints and answers with all of them in one list, in the
 * plugins' order.
 */
using System.Collections.Immutable;
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IPollBreakpointsService
{
    Task Handle(RequestBreakpointsCommand command);
}

/// <summary>Asks every plugin for its breakpoints and answers with them all.</summary>
internal sealed class PollBreakpointsService(PluginRequests plugins) : IPollBreakpointsService
{
    /// <summary>
    /// Each reply must be a successful BreakpointsReply. One failure or timeout drops every
    /// breakpoint and answers failure. No plugins gives success with an empty list.
    /// </summary>
    public Task Handle(RequestBreakpointsCommand command) =>
        plugins.AskEvery<BreakpointsReply, RequestBreakpointsResult>(command.Header,
            header => new Editor.RequestBreakpointsCommand(header),
            replies => RequestBreakpointsResult.AsSuccess(replies.SelectMany(reply => reply.Breakpoints).Select(Translator.From).ToImmutableArray()),
            RequestBreakpointsResult.AsFailure);
}
