/*
 * Asks the plugin to rename the component, then answers with what the plugin reports: the name,
 * the file names and whether unsaved changes remain.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IRenameComponentService
{
    Task Handle(RenameComponentCommand command);
}

/// <summary>Has the plugin rename the component and its files.</summary>
internal sealed class RenameComponentService(PluginRequests plugins) : IRenameComponentService
{
    /// <summary>
    /// The name in the result comes from the RenameReply, not from NewName, so it is the name the
    /// plugin set. The component id is the command's.
    /// </summary>
    public Task Handle(RenameComponentCommand command) =>
        plugins.Ask<RenameReply, RenameComponentResult>(command.Header, command.PluginUrn,
            header => new Editor.RenameComponentCommand(header, command.ComponentUId, command.NewName),
            reply => RenameComponentResult.AsSuccess(reply.Name, command.ComponentUId, reply.FileNames, reply.HasUnsavedChanges),
            RenameComponentResult.AsFailure);
}
