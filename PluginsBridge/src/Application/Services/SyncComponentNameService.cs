/*
 * Gives the plugin the component's new name without renaming its files, and answers with a result
 * that carries no data.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface ISyncComponentNameService
{
    Task Handle(SyncComponentNameCommand command);
}

/// <summary>Has the plugin take the component's new name, leaving its files as they are.</summary>
internal sealed class SyncComponentNameService(PluginRequests plugins) : ISyncComponentNameService
{
    /// <summary>
    /// Unlike RenameComponentService, this accepts any successful Reply and reports nothing back
    /// from it.
    /// </summary>
    public Task Handle(SyncComponentNameCommand command) =>
        plugins.Ask<Reply, SyncComponentNameResult>(command.Header, command.PluginUrn,
            header => new Editor.SyncComponentNameCommand(header, command.ComponentUId, command.NewName),
            _ => SyncComponentNameResult.AsSuccess(),
            SyncComponentNameResult.AsFailure);
}
