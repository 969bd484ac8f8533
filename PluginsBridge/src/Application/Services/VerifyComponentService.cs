/*
 * Asks the plugin to verify one component and, on success, answers with that component's id.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IVerifyComponentService
{
    Task Handle(VerifyComponentCommand command);
}

/// <summary>Has the plugin verify the component.</summary>
internal sealed class VerifyComponentService(PluginRequests plugins) : IVerifyComponentService
{
    /// <summary>
    /// The id in the success result is the command's. The reply's contents are not read, only
    /// whether it is a Reply without IsFailure.
    /// </summary>
    public Task Handle(VerifyComponentCommand command) =>
        plugins.Ask<Reply, VerifyComponentResult>(command.Header, command.PluginUrn,
            header => new Editor.VerifyComponentCommand(header, command.ComponentUId),
            _ => VerifyComponentResult.AsSuccess(command.ComponentUId),
            VerifyComponentResult.AsFailure);
}
