/*
 * Asks the plugin to move the debugger's location in a component to a text range, then answers
 * with success or failure.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IUpdateDebuggerLocationService
{
    Task Handle(UpdateDebuggerLocationCommand command);
}

/// <summary>Has the plugin move the debugger's location to the range in the component.</summary>
internal sealed class UpdateDebuggerLocationService(PluginRequests plugins) : IUpdateDebuggerLocationService
{
    public Task Handle(UpdateDebuggerLocationCommand command) =>
        plugins.Ask<Reply, UpdateDebuggerLocationResult>(command.Header, command.PluginUrn,
            header => new Editor.UpdateDebuggerLocationCommand(header, command.ComponentUId,
                command.Range.Start.Line, command.Range.Start.Offset, command.Range.End.Line, command.Range.End.Offset),
            _ => UpdateDebuggerLocationResult.AsSuccess(),
            UpdateDebuggerLocationResult.AsFailure);
}
