/*
 * Switches every plugin to online mode with the same possible breakpoints and session id, then
 * merges what all the plugins report into one result.
 */
using System.Collections.Immutable;
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IEnableOnlineModeService
{
    Task Handle(EnableOnlineModeCommand command);
}

/// <summary>Has every plugin go online with the possible breakpoints and merges their variable channels, program ids and breakpoints.</summary>
internal sealed class EnableOnlineModeService(PluginRequests plugins) : IEnableOnlineModeService
{
    public Task Handle(EnableOnlineModeCommand command)
    {
        // This is translated once, before the requests, so every plugin gets this same array
        // instead of a fresh translation each.
        var possibleBreakpoints = command.PossibleBreakpoints.Select(Translator.ToEditor).ToImmutableArray();
        // Task.WhenAll keeps the plugins' order, so the merged lists follow editorPlugins and each
        // plugin's entries stay together. Every reply must be a successful OnlineModeReply, or the
        // answer is the failure.
        return plugins.AskEvery<OnlineModeReply, EnableOnlineModeResult>(command.Header,
            header => new Editor.EnableOnlineModeCommand(header, possibleBreakpoints, command.SessionId),
            replies => EnableOnlineModeResult.AsSuccess(
                replies.SelectMany(reply => reply.VariableChannels).Select(Translator.From).ToImmutableArray(),
                replies.SelectMany(reply => reply.ProgramComponentUIds).ToImmutableArray(),
                replies.SelectMany(reply => reply.Breakpoints).Select(Translator.From).ToImmutableArray()),
            EnableOnlineModeResult.AsFailure);
    }
}
