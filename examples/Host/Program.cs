/*
 * What the IDE does for the bridge, and no more: the desktop lifetime with the program's arguments,
 * error and log agents that print, the in-memory bus, the stand-in editor plugins, the plugins'
 * event handler and the bridge on the bus; then one component is created.
 * Run: dotnet run --project examples/Host [-- --debug]
 */
using System.Collections.Immutable;
using AgentModel;
using AgentModel.Contract;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using EditorModule.Messages;
using EditorModule.MessageSystem;
using EditorModule.StandIn;
using JalmenexAlta.Messages.Events;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge;
using PluginsBridge.Infrastructure;
using PluginsBridge.Messages;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using UniformResourceName;

AppBuilder.Configure<Application>()
    .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = true })
    .SetupWithLifetime(new ClassicDesktopStyleApplicationLifetime { Args = args });
// No dispatcher loop runs here: what is awaited goes on on the thread pool.
SynchronizationContext.SetSynchronizationContext(null);

var errorAgent = Agent.Start<Exception>("Errors", Print, Print, Print);
var logAgent = Agent.Start<LogMessage>("Log", Print, Print, Print);
var bus = new InMemoryMessageBus();
var plugins = new List<PluginCompositionRoot>();
var pluginEventHandler = new PluginEventHandler(errorAgent, logAgent, plugins, bus);
var programEditor = new Urn("urn:editor:program");
plugins.Add(new StandInEditorPlugin(pluginEventHandler, new DeviceConnection("admin", "", "127.0.0.1", "11740"),
    (programEditor, ComponentKind.Program), (new Urn("urn:editor:task"), ComponentKind.CyclicTask)));
var bridge = new CompositionRoot(bus, errorAgent, logAgent, plugins, pluginEventHandler);
bus.Subscribe(bridge);

await bus.Send(new ProjectCreationStartedEvent { ProjectId = Guid.NewGuid() });
var result = new ResultChannel();
var directory = Directory.CreateTempSubdirectory("PluginsBridge.Host").FullName;
await bus.Send(new CreateComponentCommand(new ReturnAddressHeader<CreateComponentResult>(result), programEditor, "Main",
    Guid.NewGuid(), directory, ImmutableList.Create(new TargetComponent("Tcp", [new TargetComponent("Modbus", [])]))));
await (await result.Received.Task).Handle(
    (component, fileNames, groups) => Print($"created {component.GetType().Name} {((ProgramComponent)component).Name} " +
        $"{component.UniqueId}, files [{string.Join(", ", fileNames)}], connection groups [{string.Join(", ", groups)}]"),
    uid => Print($"{uid} was not created"));
foreach (var message in bus.Sent)
    await Print($"on the bus: {message.GetType().Name}");
return;

static Task Print(object message)
{
    Console.WriteLine(message is LogMessage log ? log.Text : message);
    return Task.CompletedTask;
}

sealed class ResultChannel : IMessageChannel<CreateComponentResult>
{
    public TaskCompletionSource<CreateComponentResult> Received { get; } = new();

    public Task Send(CreateComponentResult message) => Task.FromResult(Received.TrySetResult(message));
}
