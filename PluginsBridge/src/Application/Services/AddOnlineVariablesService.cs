/*
 * Forwards the component's variable ids to its plugin so they are shown online, then answers with
 * success or failure.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IAddOnlineVariablesService
{
    Task Handle(AddOnlineVariablesCommand command);
}

/// <summary>Has the plugin show the variables of the component online.</summary>
internal sealed class AddOnlineVariablesService(PluginRequests plugins) : IAddOnlineVariablesService
{
    /// <summary>
    /// Only the reply's success counts; nothing from its content goes into the result, which holds
    /// no data.
    /// </summary>
    public Task Handle(AddOnlineVariablesCommand command) =>
        plugins.Ask<Reply, AddOnlineVariablesResult>(command.Header, command.PluginUrn,
            header => new Editor.AddOnlineVariablesCommand(header, command.ComponentUId, command.VariableIds),
            _ => AddOnlineVariablesResult.AsSuccess(),
            AddOnlineVariablesResult.AsFailure);
}
