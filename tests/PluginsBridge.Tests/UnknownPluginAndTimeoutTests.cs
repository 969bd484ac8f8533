/*
 * Tests the bridge's failure paths. A command addressed to a plugin that is not registered fails,
 * and the error agent gets an EditorNotFound message; errors passed in from the bus reach that
 * agent too. The timeout cases share a headless Avalonia desktop lifetime. Its command-line
 * arguments decide whether a silent plugin's request fails after
 * PluginRequests.TimeoutMilliseconds or waits for a late reply.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using EditorModule.Messages.Replies;
using EditorModule.MessageSystem;
using PluginsBridge.Application;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using UniformResourceName;

namespace PluginsBridge.Tests;

/// <summary>A command for a plugin that is not there, and errors that reach the error agent.</summary>
public sealed class UnknownPluginTests : IDisposable
{
    private readonly BridgeHost _host = new();

    public void Dispose() => _host.Dispose();

    [Fact]
    public async Task A_command_for_an_unknown_plugin_fails_and_the_error_agent_gets_EditorNotFound()
    {
        var missing = new Urn("urn:editor:missing");

        // The host is built with no plugins, so the URN matches none and the result comes back as
        // a failure.
        var removed = await _host.Ask<RemoveComponentResult>(h => new RemoveComponentCommand(Guid.NewGuid(), h, missing));

        Assert.True(removed.IsFailure);
        await BridgeHost.WaitFor(() => !_host.Errors.IsEmpty);
        Assert.Equal("Failed to transport message to urn:editor:missing editor. Please try to restart the application.",
            Assert.Single(_host.Errors).Message);
        var unhandled = new InvalidOperationException("from the bus");
        // An exception passed to UnhandledError reaches the error agent as the same object, which
        // Contains finds.
        await _host.Bridge.UnhandledError(unhandled);
        await BridgeHost.WaitFor(() => _host.Errors.Contains(unhandled));
    }
}

/// <summary>
/// DisableParallelization keeps this collection's cases from running alongside any other test,
/// since they change the arguments of one process-wide lifetime.
/// </summary>
[CollectionDefinition(nameof(DesktopLifetime), DisableParallelization = true)]
public sealed class DesktopLifetime
{
    private static readonly Lazy<ClassicDesktopStyleApplicationLifetime> Lifetime = new(() =>
    {
        // Avalonia is set up once a process, on a thread of its own that keeps its dispatcher;
        // each case then gives the lifetime its arguments.
        var lifetime = new ClassicDesktopStyleApplicationLifetime();
        var setup = new Thread(() => AppBuilder.Configure<Avalonia.Application>()
            .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = true })
            .SetupWithLifetime(lifetime));
        setup.Start();
        // Join blocks until setup has run, so Lifetime.Value returns only after Avalonia is
        // configured.
        setup.Join();
        return lifetime;
    });

    public static void Args(params string[] args) => Lifetime.Value.Args = args;
}

/// <summary>The timeout, and no timeout in debug mode.</summary>
[Collection(nameof(DesktopLifetime))]
public sealed class TimeoutTests
{
    private static async Task<(BridgeHost Host, RecordingPlugin Silent, Task<VerifyComponentResult> Result)> VerifyOnSilentPlugin(params string[] args)
    {
        DesktopLifetime.Args(args);
        var silent = new RecordingPlugin("urn:editor:silent");
        var host = new BridgeHost(silent);
        // Ask is not awaited, so the pending result task is returned while the command sits
        // unanswered at the plugin.
        var verified = host.Ask<VerifyComponentResult>(h => new VerifyComponentCommand(h, Guid.NewGuid(), silent.PluginUrn));
        await BridgeHost.WaitFor(() => !silent.Received.IsEmpty);
        return (host, silent, verified);
    }

    [Fact]
    public async Task A_plugin_that_never_answers_fails_after_the_timeout()
    {
        var (host, _, verified) = await VerifyOnSilentPlugin();
        using var _ = host;
        var failed = false;

        // The assignment inside Task.FromResult sets failed when the failure callback runs.
        await (await verified).Handle(_ => Task.CompletedTask, () => Task.FromResult(failed = true));

        Assert.True(failed);
    }

    [Fact]
    public async Task In_debug_mode_there_is_no_timeout_and_a_late_reply_answers()
    {
        var (host, silent, verified) = await VerifyOnSilentPlugin("--project", "/debug");
        using var _ = host;

        // Waits half a second past the timeout; a request that had timed out would already be
        // completed here.
        await Task.Delay(PluginRequests.TimeoutMilliseconds + 500);
        Assert.False(verified.IsCompleted);
        // Answers through the command header's return channel with a bare Reply, which the result
        // must read as success.
        await ((ReturnAddressCommand)Assert.Single(silent.Received)).Header.ReturnChannel.Send(new Reply());

        await (await verified).Handle(_ => Task.CompletedTask, () => throw new InvalidOperationException("answered as failed"));
    }
}
