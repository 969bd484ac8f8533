/*
 * Asks the plugin to rename the component's file after the component's current name. It answers
 * with the component id and the new file name.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IChangeFileNameService
{
    Task Handle(ChangeFileNameByComponentNameCommand command);
}

/// <summary>Has the plugin name the component's file after the component.</summary>
internal sealed class ChangeFileNameService(PluginRequests plugins) : IChangeFileNameService
{
    /// <summary>
    /// The component id in the result comes from the command, not from the reply. Only the file
    /// name is taken from the FileNameReply, and a reply of another type counts as failure.
    /// </summary>
    public Task Handle(ChangeFileNameByComponentNameCommand command) =>
        plugins.Ask<FileNameReply, ChangeFileNameByComponentNameResult>(command.Header, command.PluginUrn,
            header => new Editor.ChangeFileNameByComponentNameCommand(header, command.ComponentUId),
            reply => ChangeFileNameByComponentNameResult.AsSuccess(command.ComponentUId, reply.FileName),
            ChangeFileNameByComponentNameResult.AsFailure);
}
