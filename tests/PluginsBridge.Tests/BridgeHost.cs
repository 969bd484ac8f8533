/*
 * Wires up a complete bridge for the tests: two agents whose handlers only enqueue into Errors or
 * Logs, an in-memory bus, the editor plugin serving three URN/kind pairs, the plugin event
 * handler, and a CompositionRoot subscribed to the bus. Tests talk to it through Ask and through
 * BusEvent and WaitFor. Ask hands the command a ResultChannel as its return address and awaits the
 * answer. BusEvent and WaitFor poll the messages the bus has sent. Each host owns a fresh
 * temporary directory, which Dispose deletes with its contents.
 */
using System.Collections.Concurrent;
using AgentModel;
using AgentModel.Contract;
using EditorModule.Messages;
using EditorModule.MessageSystem;
using EditorModule.StandIn;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Infrastructure;
using UniformResourceName;

namespace PluginsBridge.Tests;

/// <summary>
/// Joins the bridge as the host example does: agents that record, the in-memory bus, the
/// stand-in editor plugin with three editors, the plugins' event handler and the bridge on the bus.
/// </summary>
public sealed class BridgeHost : IDisposable
{
    public static readonly Urn Programs = new("urn:editor:program");
    public static readonly Urn Tasks = new("urn:editor:task");
    public static readonly Urn Devices = new("urn:editor:device");
    public static readonly DeviceConnection Connection = new("operator", "secret", "127.0.0.1", "11740");

    public BridgeHost(params PluginCompositionRoot[] otherPlugins)
    {
        ErrorAgent = Agent.Start<Exception>("Errors", Record(Errors), Record(Errors), Record(Logs));
        var logAgent = Agent.Start<LogMessage>("Log", Record(Logs), Record(Errors), Record(Logs));
        // One list instance goes to both the event handler and the bridge, and it is filled only
        // after the handler exists, because the editor plugin needs that handler in its
        // constructor.
        var plugins = new List<PluginCompositionRoot>();
        EventHandler = new PluginEventHandler(ErrorAgent, logAgent, plugins, Bus);
        Editors = new StandInEditorPlugin(EventHandler, Connection,
            (Programs, ComponentKind.Program), (Tasks, ComponentKind.CyclicTask), (Devices, ComponentKind.ModbusSlaveDevice));
        plugins.Add(Editors);
        plugins.AddRange(otherPlugins);
        Bridge = new CompositionRoot(Bus, ErrorAgent, logAgent, plugins, EventHandler);
        Bus.Subscribe(Bridge);
    }

    /// <summary>
    /// Property initializers run before the constructor body, so Bus, Errors and Logs already exist
    /// when the constructor passes them on.
    /// </summary>
    public InMemoryMessageBus Bus { get; } = new();
    public IAgent<Exception> ErrorAgent { get; }
    public ConcurrentQueue<Exception> Errors { get; } = new();
    public ConcurrentQueue<LogMessage> Logs { get; } = new();
    public PluginEventHandler EventHandler { get; }
    public StandInEditorPlugin Editors { get; }
    public CompositionRoot Bridge { get; }
    public string Directory { get; } = System.IO.Directory.CreateTempSubdirectory("PluginsBridge.Tests").FullName;

    /// <summary>Sends the command on the bus and waits for its result.</summary>
    public async Task<T> Ask<T>(Func<ReturnAddressHeader<T>, Message> command)
    {
        var channel = new ResultChannel<T>();
        await Bus.Send(command(new ReturnAddressHeader<T>(channel)));
        // WaitAsync throws a TimeoutException if no answer arrives within ten seconds.
        return await channel.Received.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }

    /// <summary>Waits for an event of the kind to be sent on the bus.</summary>
    public async Task<T> BusEvent<T>(Func<T, bool>? where = null)
    {
        await WaitFor(() => Bus.Sent.OfType<T>().Any(where ?? (_ => true)));
        return Bus.Sent.OfType<T>().First(where ?? (_ => true));
    }

    public static async Task WaitFor(Func<bool> condition)
    {
        // Polls at most 200 times with 25 ms pauses, about five seconds; the check after the loop
        // fails the test if the condition still does not hold.
        for (var attempt = 0; attempt < 200 && !condition(); attempt++)
            await Task.Delay(25);
        Assert.True(condition(), "waited five seconds in vain");
    }

    public void Dispose() => System.IO.Directory.Delete(Directory, true);

    private static Func<T, Task> Record<T>(ConcurrentQueue<T> into) => item =>
    {
        into.Enqueue(item);
        return Task.CompletedTask;
    };
}

public sealed class ResultChannel<T> : IMessageChannel<T>
{
    public TaskCompletionSource<T> Received { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

    /// <summary>
    /// TrySetResult keeps only the first message, so later sends leave the result unchanged.
    /// </summary>
    public Task Send(T message) => Task.FromResult(Received.TrySetResult(message));
}

/// <summary>A plugin that keeps every message it gets and answers no command.</summary>
public sealed class RecordingPlugin(string urn) : PluginCompositionRoot, IMessageConsumer
{
    public ConcurrentQueue<object> Received { get; } = new();

    public Urn PluginUrn { get; } = new(urn);

    public override IEnumerable<IMessageConsumer> GetMessageConsumersV2() => [this];

    public Task SendMessage(object message)
    {
        Received.Enqueue(message);
        return Task.CompletedTask;
    }
}
