/*
 * Asks the component's plugin to take the debugger marker off that component, and answers with a
 * result that holds no data.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IRemoveDebuggerMarkerService
{
    Task Handle(RemoveDebuggerMarkerCommand command);
}

/// <summary>Has the plugin take the debugger's marker off the component.</summary>
internal sealed class RemoveDebuggerMarkerService(PluginRequests plugins) : IRemoveDebuggerMarkerService
{
    /// <summary>
    /// Any successful Reply counts. A plugin that does not answer before the timeout gives the
    /// failure result, just as a missing plugin does.
    /// </summary>
    public Task Handle(RemoveDebuggerMarkerCommand command) =>
        plugins.Ask<Reply, RemoveDebuggerMarkerResult>(command.Header, command.PluginUrn,
            header => new Editor.RemoveDebuggerMarkerCommand(header, command.ComponentUId),
            _ => RemoveDebuggerMarkerResult.AsSuccess(),
            RemoveDebuggerMarkerResult.AsFailure);
}
