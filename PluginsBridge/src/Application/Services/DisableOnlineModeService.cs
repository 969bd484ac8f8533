/*
 * Sends the leave-online-mode command to every registered plugin at once. It answers once all of
 * them have replied or timed out.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IDisableOnlineModeService
{
    Task Handle(DisableOnlineModeCommand command);
}

/// <summary>Has every plugin leave online mode.</summary>
internal sealed class DisableOnlineModeService(PluginRequests plugins) : IDisableOnlineModeService
{
    /// <summary>
    /// One failed or late plugin makes the whole answer a failure. With no plugins registered, All
    /// over nothing is true, so the answer is success.
    /// </summary>
    public Task Handle(DisableOnlineModeCommand command) =>
        plugins.AskEvery<Reply, DisableOnlineModeResult>(command.Header,
            header => new Editor.DisableOnlineModeCommand(header),
            _ => DisableOnlineModeResult.AsSuccessfully(),
            DisableOnlineModeResult.AsFailure);
}
