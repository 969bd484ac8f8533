/*
 * Asks one plugin to show the debugger's current location. The command names only the plugin, not
 * a component.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IShowDebuggerLocationService
{
    Task Handle(ShowDebuggerLocationCommand command);
}

/// <summary>Has the plugin show where the debugger stands.</summary>
internal sealed class ShowDebuggerLocationService(PluginRequests plugins) : IShowDebuggerLocationService
{
    /// <summary>
    /// The reply's content is ignored. Success depends only on IsFailure and on the reply coming
    /// before the timeout.
    /// </summary>
    public Task Handle(ShowDebuggerLocationCommand command) =>
        plugins.Ask<Reply, ShowDebuggerLocationResult>(command.Header, command.PluginUrn,
            header => new Editor.ShowDebuggerLocationCommand(header),
            _ => ShowDebuggerLocationResult.AsSuccess(),
            ShowDebuggerLocationResult.AsFailure);
}
