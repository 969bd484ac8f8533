/*
 * Asks the plugin to drop the component's unsaved changes. It answers with the component the
 * plugin returns, translated to bus classes.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IRollbackComponentChangesService
{
    Task Handle(RollbackComponentChangesCommand command);
}

/// <summary>Has the plugin drop the component's changes and answers with the component as last saved.</summary>
internal sealed class RollbackComponentChangesService(PluginRequests plugins) : IRollbackComponentChangesService
{
    /// <summary>
    /// The reply must be a successful ComponentReply. Translator.From throws for a component kind
    /// it does not list, and that exception leaves Ask before any answer is sent.
    /// </summary>
    public Task Handle(RollbackComponentChangesCommand command) =>
        plugins.Ask<ComponentReply, RollbackComponentChangesResult>(command.Header, command.PluginUrn,
            header => new Editor.RollbackComponentChangesCommand(header, command.ComponentUId),
            reply => RollbackComponentChangesResult.AsSuccess(Translator.From(reply.Component)),
            RollbackComponentChangesResult.AsFailure);
}
