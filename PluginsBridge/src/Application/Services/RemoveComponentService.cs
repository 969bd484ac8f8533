/*
 * Asks the component's plugin to remove that component and answers the bus command with success or
 * failure.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IRemoveComponentService
{
    Task RemoveBy(RemoveComponentCommand command);
}

/// <summary>Has the plugin remove the component.</summary>
internal sealed class RemoveComponentService(PluginRequests plugins) : IRemoveComponentService
{
    /// <summary>
    /// The reply's content is ignored and only its success counts. A reply that has not come within
    /// PluginRequests.TimeoutMilliseconds, 3000 ms, counts as failure.
    /// </summary>
    public Task RemoveBy(RemoveComponentCommand command) =>
        plugins.Ask<Reply, RemoveComponentResult>(command.Header, command.PluginUrn,
            header => new Editor.RemoveComponentCommand(header, command.ComponentUId),
            _ => RemoveComponentResult.AsSuccess(),
            RemoveComponentResult.AsFailure);
}
