using System.Collections.Immutable;
using AgentModel.Contract;
using EditorModule.Messages.Replies;
using EditorModule.MessageSystem;
using MessageBus.MessageHeaders;
using PluginsBridge.Application.Messages.PluginsAdapter;
using UniformResourceName;

namespace PluginsBridge.Application;

/// <summary>
/// Sends a command to the editor plugin it names, or to every plugin, and answers the bus command
/// with the first of the reply and the timeout: a plugin that is not found, a failed reply or the
/// timeout answer with the failure. A bus command without a header is carried out unanswered.
/// </summary>
internal sealed class PluginRequests(
    IAgent<ForwardMessage> pluginsAdapter,
    IReturnAddress returnAddress,
    ITimeoutProvider timeoutProvider,
    IAgent<Exception> errorHandler,
    IEnumerable<IMessageConsumer> editorPlugins)
{
    public const int TimeoutMilliseconds = 3000;

    public async Task Ask<TReply, TResult>(ReturnAddressHeader<TResult>? header, Urn pluginUrn,
        Func<ReturnHeader, ReturnAddressCommand> command, Func<TReply, TResult> ok, Func<TResult> failure)
        where TReply : Reply
    {
        var reply = await Request(pluginUrn, command);
        await Answer(header, reply is TReply { IsFailure: false } done ? ok(done) : failure());
    }

    public async Task AskEvery<TReply, TResult>(ReturnAddressHeader<TResult> header,
        Func<ReturnHeader, ReturnAddressCommand> command, Func<ImmutableArray<TReply>, TResult> ok, Func<TResult> failure)
        where TReply : Reply
    {
        var replies = await Task.WhenAll(editorPlugins.Select(plugin => Request(plugin.PluginUrn, command)));
        await Answer(header, replies.All(reply => reply is TReply { IsFailure: false })
            ? ok(replies.Cast<TReply>().ToImmutableArray())
            : failure());
    }

    private static Task Answer<TResult>(ReturnAddressHeader<TResult>? header, TResult result) =>
        header?.ReturnChannel.Send(result) ?? Task.CompletedTask;

    /// <summary>Ends with the plugin's reply, or with null when the timeout comes first.</summary>
    private async Task<object?> Request(Urn pluginUrn, Func<ReturnHeader, ReturnAddressCommand> command)
    {
        var first = new TaskCompletionSource<object?>(TaskCreationOptions.RunContinuationsAsynchronously);
        var timeout = timeoutProvider.Start(TimeoutMilliseconds, () => Task.FromResult(first.TrySetResult(null)), errorHandler);
        await pluginsAdapter.Send(new ForwardMessage(pluginUrn, command(returnAddress.Create(reply =>
        {
            timeout.Stop();
            first.TrySetResult(reply);
            return Task.CompletedTask;
        }))));
        return await first.Task;
    }
}
