/*
 * Asks the plugin to build one component and answers with the built tree, which Translator turns
 * into bus classes.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IBuildProjectComponentService
{
    Task Handle(BuildProjectComponentCommand command);
}

/// <summary>Has the plugin build the component and answers with what it built.</summary>
internal sealed class BuildProjectComponentService(PluginRequests plugins) : IBuildProjectComponentService
{
    /// <summary>
    /// The reply must be a BuildReply. A reply of any other type gives the failure result even if
    /// it succeeded, as do a failed reply and the timeout.
    /// </summary>
    public Task Handle(BuildProjectComponentCommand command) =>
        plugins.Ask<BuildReply, BuildProjectComponentResult>(command.Header, command.PluginUrn,
            header => new Editor.BuildComponentCommand(header, command.ComponentUId),
            reply => BuildProjectComponentResult.AsSuccess(Translator.From(reply.Component)),
            BuildProjectComponentResult.AsFailure);
}
