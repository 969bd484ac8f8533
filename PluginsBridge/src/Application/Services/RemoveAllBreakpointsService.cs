/*
 * Tells every plugin at once to remove its breakpoints. It answers success only when every plugin
 * confirms before its timeout.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IRemoveAllBreakpointsService
{
    Task Handle(RemoveAllBreakpointsCommand command);
}

/// <summary>Has every plugin remove its breakpoints.</summary>
internal sealed class RemoveAllBreakpointsService(PluginRequests plugins) : IRemoveAllBreakpointsService
{
    /// <summary>
    /// An empty set of plugins yields success, since there is no reply that could fail.
    /// </summary>
    public Task Handle(RemoveAllBreakpointsCommand command) =>
        plugins.AskEvery<Reply, RemoveAllBreakpointsResult>(command.Header,
            header => new Editor.RemoveAllBreakpointsCommand(header),
            _ => RemoveAllBreakpointsResult.AsSuccessfully(),
            RemoveAllBreakpointsResult.AsFailure);
}
