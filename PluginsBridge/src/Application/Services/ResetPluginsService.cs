/*
 * Tells every plugin at once to reset. It answers success only when all of them confirm before the
 * timeout.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IResetPluginService
{
    Task Handle(ResetPluginsCommand command);
}

/// <summary>Has every plugin start anew.</summary>
internal sealed class ResetPluginsService(PluginRequests plugins) : IResetPluginService
{
    /// <summary>
    /// With no plugins registered the answer is success.
    /// </summary>
    public Task Handle(ResetPluginsCommand command) =>
        plugins.AskEvery<Reply, ResetPluginsResult>(command.Header,
            header => new Editor.ResetCommand(header),
            _ => ResetPluginsResult.AsSuccess(),
            ResetPluginsResult.AsFailure);
}
