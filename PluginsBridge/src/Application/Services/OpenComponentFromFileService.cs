/*
 * Asks the plugin to open a component from its files, giving it the single target tree flattened
 * into connection groups. It answers with the component and the connection groups the plugin
 * reports.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IOpenComponentFromFileService
{
    Task Handle(OpenComponentFromFileCommand command);
}

/// <summary>Has the plugin open the component from its files.</summary>
internal sealed class OpenComponentFromFileService(PluginRequests plugins) : IOpenComponentFromFileService
{
    /// <summary>
    /// The one target is wrapped in a collection expression so that ConnectionGroups can flatten
    /// it. Failure carries the command's component id.
    /// </summary>
    public Task Handle(OpenComponentFromFileCommand command) =>
        plugins.Ask<ComponentReply, OpenComponentFromFileResult>(command.Header, command.PluginUrn,
            header => new Editor.OpenComponentFromFileCommand(header, command.ComponentUId, command.FileNames, Translator.ConnectionGroups([command.TargetComponent])),
            reply => OpenComponentFromFileResult.AsSuccess(Translator.From(reply.Component), reply.TargetConnectionGroups),
            () => OpenComponentFromFileResult.AsFailure(command.ComponentUId));
}
