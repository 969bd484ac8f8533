/*
 * Asks the component's plugin to stop showing the given variables online. It takes the same
 * component id and variable ids as AddOnlineVariablesService.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IRemoveOnlineVariablesService
{
    Task Handle(RemoveOnlineVariablesCommand command);
}

/// <summary>Has the plugin stop showing the variables of the component online.</summary>
internal sealed class RemoveOnlineVariablesService(PluginRequests plugins) : IRemoveOnlineVariablesService
{
    /// <summary>
    /// Only the reply's success is read; the answer carries no data from it.
    /// </summary>
    public Task Handle(RemoveOnlineVariablesCommand command) =>
        plugins.Ask<Reply, RemoveOnlineVariablesResult>(command.Header, command.PluginUrn,
            header => new Editor.RemoveOnlineVariablesCommand(header, command.ComponentUId, command.VariableIds),
            _ => RemoveOnlineVariablesResult.AsSuccess(),
            RemoveOnlineVariablesResult.AsFailure);
}
