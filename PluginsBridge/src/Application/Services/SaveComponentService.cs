/*
 * Asks the plugin to save one component and, when the command has a header, answers with success
 * or failure.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface ISaveComponentService
{
    Task Handle(SaveComponentCommand command);
}

/// <summary>Has the plugin save the component; a command without a header is saved unanswered.</summary>
internal sealed class SaveComponentService(PluginRequests plugins) : ISaveComponentService
{
    /// <summary>
    /// Without a header the request and its timeout still run, but Answer sends nothing, so a
    /// failure goes unreported.
    /// </summary>
    public Task Handle(SaveComponentCommand command) =>
        plugins.Ask<Reply, SaveComponentResult>(command.Header, command.PluginUrn,
            header => new Editor.SaveComponentCommand(header, command.ComponentUid),
            _ => SaveComponentResult.AsSuccess(),
            SaveComponentResult.AsFailure);
}
