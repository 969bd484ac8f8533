/*
 * Tests how the bridge routes events between the message bus and editor plugins, using a
 * BridgeHost with two recording plugins; one of them has the URN that the outside events name as
 * their sender. Bus events sent on the host's bus must reach every plugin, translated into the
 * matching editor event. Events a plugin sends through the host's event handler must reach the bus
 * in their bus form, and reach the other plugin as the same instance, but never the sender.
 * Plugin-to-plugin events skip the bus, and a project id from ProjectCreationStartedEvent is
 * stamped on later bus events. Pause drops and logs plugin events until Resume.
 */
using System.Collections.Immutable;
using DeviceCommunication.Messages.Events;
using EditorModule.MessageSystem;
using FunctionalProgramming;
using JalmenexAlta.Messages.Events;
using OnlineMode.Messages.Events;
using PluginsBridge.Application.Messages;
using PluginsBridge.Messages;
using PluginsBridge.Messages.Commands;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Events;
using ProjectTree.Messages.Events;
using Editor = EditorModule.Messages;
using static PluginsBridge.Tests.BridgeHost;

namespace PluginsBridge.Tests;

/// <summary>Events from the bus to the plugins, and from the plugins to the bus and each other.</summary>
public sealed class EventTests : IDisposable
{
    private static readonly Guid Component = Guid.NewGuid();
    private static readonly UniformResourceName.Urn Sender = new("urn:editor:sender");
    /// <summary>
    /// _sender's URN is Sender.Value, so events stamped with SenderPluginUrn = Sender count as
    /// coming from this plugin and must not be echoed back to it.
    /// </summary>
    private readonly RecordingPlugin _sender = new(Sender.Value);
    private readonly RecordingPlugin _other = new("urn:editor:other");
    private readonly BridgeHost _host;

    /// <summary>
    /// xUnit creates a new instance for each test and calls Dispose after it, so every case gets a
    /// fresh host and empty Received collections.
    /// </summary>
    public EventTests() => _host = new BridgeHost(_sender, _other);

    public void Dispose() => _host.Dispose();

    /// <summary>
    /// Each row gives a bus event, the editor event type it must become, and a string that must
    /// survive the translation. For Guid-valued fields the string is Component.ToString(), because
    /// the check compares property values by their string form.
    /// </summary>
    public static TheoryData<MessageBus.Event, Type, string> BusEvents => new()
    {
        { new ProjectCreatedEvent { FileName = "plant.proj" }, typeof(Editor.Events.ProjectCreatedEvent), "plant.proj" },
        { new DeviceConnectedEvent { DeviceName = "Plc", IpAddress = "127.0.0.1" }, typeof(Editor.Events.DeviceConnectedEvent), "Plc" },
        { new DeviceConnectionLostEvent { ErrorTitle = "Lost", Port = "11740" }, typeof(Editor.Events.DeviceConnectionLostEvent), "Lost" },
        { new StartPollingFailedEvent { ErrorMessage = "No answer" }, typeof(Editor.Events.StartPollingFailedEvent), "No answer" },
        { new DeviceDisconnectedEvent { Login = "operator" }, typeof(Editor.Events.DeviceDisconnectedEvent), "operator" },
        { new VariableWrittenEvent { VariableUId = Component }, typeof(Editor.Events.OnlineMode.VariableWrittenEvent), Component.ToString() },
        { new VariableReadyToWriteToDeviceEvent { ComponentUId = Component }, typeof(Editor.Events.OnlineMode.VariableReadyToWriteToDeviceEvent), Component.ToString() },
        { new VariableValueParsingFailedEvent { ErrorMessage = "Not a number" }, typeof(Editor.Events.OnlineMode.VariableValueParsingFailedEvent), "Not a number" },
    };

    [Theory]
    [MemberData(nameof(BusEvents))]
    public async Task A_bus_event_reaches_every_plugin_as_its_editor_event(MessageBus.Event @event, Type editorEvent, string carried)
    {
        Assert.True(_host.Bridge.CanHandle(@event));

        await _host.Bus.Send(@event);

        foreach (var plugin in new[] { _sender, _other })
        {
            // Assert.Single also proves that one bus send gave each plugin the event once and
            // nothing else.
            var received = Assert.Single(plugin.Received);
            Assert.IsType(editorEvent, received);
            // Reads every public property of the expected editor type off the received event and
            // looks for one whose ToString equals the carried string exactly; null values become
            // null and never match.
            Assert.Contains(carried, editorEvent.GetProperties().Select(property => property.GetValue(received)?.ToString()));
        }
    }

    [Fact]
    public void The_bridge_cannot_handle_an_event_it_does_not_register()
    {
        // ComponentChangedEvent is a bus event the bridge has no registration for, so CanHandle
        // must be false for it.
        Assert.False(_host.Bridge.CanHandle(new ComponentChangedEvent(Component, "{}")));
    }

    [Fact]
    public async Task Plugin_events_carry_the_project_id_of_ProjectCreationStartedEvent()
    {
        var project = Guid.NewGuid();

        // ProjectCreationStartedEvent is sent first so that the bridge already holds its ProjectId
        // when it turns the plugin event into a bus event.
        await _host.Bus.Send(new ProjectCreationStartedEvent { ProjectId = project });
        await _host.EventHandler.Send(new Editor.Events.ComponentErrorDetectedEvent { SenderPluginUrn = Sender, ComponentUId = Component });

        Assert.Equal(project, (await _host.BusEvent<ComponentErrorDetectedEvent>()).ProjectUId);
    }

    /// <summary>
    /// Each row pairs an event a plugin raises with the type of the bus event it must become.
    /// Several names differ, such as ComponentNameMismatchWithFileNameDetectedEvent becoming
    /// NameMismatchWithFileNameDetectedEvent, and EnabledBreakpointsAddedEvent becoming
    /// BreakpointsAddedEvent.
    /// </summary>
    public static TheoryData<OutsideEvent, Type> OutsideEvents => new()
    {
        { new Editor.Events.OnlineMode.EnabledBreakpointsAddedEvent { SenderPluginUrn = Sender, Breakpoints = [new(Component, "main.st", 3, 0, true)] }, typeof(Messages.Events.OnlineMode.BreakpointsAddedEvent) },
        { new Editor.Events.OnlineMode.EnabledBreakpointsRemovedEvent { SenderPluginUrn = Sender, Breakpoints = [] }, typeof(Messages.Events.OnlineMode.BreakpointsRemovedEvent) },
        { new Editor.Events.ComponentBecameUnavailableEvent { SenderPluginUrn = Sender, ComponentUId = Component }, typeof(ComponentBecameUnavailableEvent) },
        { new Editor.Events.ComponentNameChangedEvent { SenderPluginUrn = Sender, OldName = "Main", Component = new(Component, Editor.ComponentKind.TcpModbusSlave, "Slave", []) }, typeof(ComponentNameChangedEvent) },
        { new Editor.Events.ProgramsLinkedToTaskEvent { SenderPluginUrn = Sender, TaskComponentUId = Component, ProgramNames = ["Main"], ProgramExecutionOrder = [0] }, typeof(ProgramsLinkedToTaskEvent) },
        { new Editor.Events.ProgramLinkBecameInvalidEvent { SenderPluginUrn = Sender, TaskComponentUId = Component, ProgramName = "Main", ErrorTitle = "t", ErrorMessage = "m", Image = [1] }, typeof(ProgramLinkBecameInvalidEvent) },
        { new Editor.Events.ProgramLinkBecomeValidEvent { SenderPluginUrn = Sender, TaskComponentUId = Component, ProgramName = "Main", Image = [1] }, typeof(ProgramLinkBecomeValidEvent) },
        { new Editor.Events.ComponentErrorDetectedEvent { SenderPluginUrn = Sender, ComponentUId = Component }, typeof(ComponentErrorDetectedEvent) },
        { new Editor.Events.ComponentErrorFixedEvent { SenderPluginUrn = Sender, ComponentUId = Component }, typeof(ComponentErrorFixedEvent) },
        { new Editor.Events.ConnectionSettingsAppliedEvent { SenderPluginUrn = Sender, ConnectionSettingsComponentUId = Component, IpAddress = "127.0.0.1" }, typeof(ConnectionSettingsAppliedEvent) },
        { new Editor.Events.ConnectionSettingsNotAppliedEvent { SenderPluginUrn = Sender, ConnectionSettingsComponentUId = Component }, typeof(ConnectionSettingsNotAppliedEvent) },
        { new Editor.Events.BreakConnectionStartedEvent { SenderPluginUrn = Sender }, typeof(BreakConnectionStartedEvent) },
        { new Editor.Events.ProgramUnlinkedFromTaskEvent { SenderPluginUrn = Sender, TaskComponentUId = Component, ProgramName = "Main" }, typeof(ProgramUnlinkedFromTaskEvent) },
        { new Editor.Events.ProgramLinkOrderChangedEvent { SenderPluginUrn = Sender, TaskComponentUId = Component, ProgramName = "Main", NewOrder = 2 }, typeof(ProgramLinkOrderChangedEvent) },
        { new Editor.Events.OnlineMode.OnlineVariableCollectionChangedEvent { SenderPluginUrn = Sender, ComponentUId = Component, OwnerVariableUIds = [] }, typeof(Messages.Events.OnlineMode.OnlineVariableCollectionChangedEvent) },
        { new Editor.Events.OnlineMode.VariableValueChangedEvent { SenderPluginUrn = Sender, VariableUId = Component, NewValue = "42", IsForced = true }, typeof(Messages.Events.OnlineMode.VariableValueChangedEvent) },
        { new Editor.Events.OnlineMode.VariableValueWasResetEvent { SenderPluginUrn = Sender, VariableUId = Component }, typeof(Messages.Events.OnlineMode.VariableValueWasResetEvent) },
        { new Editor.Events.OnlineMode.VariableForcingResetEvent { SenderPluginUrn = Sender, VariableUId = Component }, typeof(Messages.Events.OnlineMode.VariableForcingResetEvent) },
        { new Editor.Events.ComponentNameMismatchWithFileNameDetectedEvent { SenderPluginUrn = Sender, ComponentUId = Component, ComponentName = "Main", FileName = "Pump.st" }, typeof(NameMismatchWithFileNameDetectedEvent) },
        { new Editor.Events.ComponentNameMismatchWithFileNameFixedEvent { SenderPluginUrn = Sender, ComponentUId = Component }, typeof(NameMismatchWithFileNameFixedEvent) },
        { new Editor.Events.OnlineMode.BreakpointsStateChangedEvent { SenderPluginUrn = Sender }, typeof(Messages.Events.OnlineMode.BreakpointsStateChangedEvent) },
    };

    [Theory]
    [MemberData(nameof(OutsideEvents))]
    public async Task An_outside_event_goes_on_the_bus_and_to_the_other_plugins_not_its_sender(OutsideEvent @event, Type busEvent)
    {
        await _host.EventHandler.Send(@event);

        // Compares the exact runtime type with GetType, so a bus event of a derived or unrelated
        // type does not satisfy the wait.
        await _host.BusEvent<MessageBus.Event>(sent => sent.GetType() == busEvent);
        await WaitFor(() => !_other.Received.IsEmpty);
        // Assert.Same requires the other plugin to get the very instance the sender raised, not a
        // rebuilt copy.
        Assert.Same(@event, Assert.Single(_other.Received));
        // The sender is left out because its URN matches the event's SenderPluginUrn.
        Assert.Empty(_sender.Received);
    }

    [Fact]
    public async Task An_event_between_plugins_reaches_the_other_plugins_only()
    {
        var @event = new Event { SenderPluginUrn = Sender };
        // The bus count is taken before sending, so the later equality proves that the plain Event
        // added nothing to the bus.
        var onTheBus = _host.Bus.Sent.Count;

        await _host.EventHandler.Send(@event);

        await WaitFor(() => !_other.Received.IsEmpty);
        Assert.Same(@event, Assert.Single(_other.Received));
        Assert.Empty(_sender.Received);
        Assert.Equal(onTheBus, _host.Bus.Sent.Count);
    }

    [Fact]
    public async Task Pause_drops_and_logs_the_plugins_events_until_resume()
    {
        var paused = new TaskCompletionSource();
        var dropped = new Editor.Events.ComponentErrorFixedEvent { SenderPluginUrn = Sender, ComponentUId = Component };

        // Pause carries an optional callback, which here completes paused. Task.FromResult turns
        // TrySetResult's bool into the Task that the callback must return.
        await _host.EventHandler.Send(new Pause(Prelude.Some<Func<Task>>(() => Task.FromResult(paused.TrySetResult()))));
        // Waits at most five seconds for the pause to take effect before sending the event that
        // should be dropped.
        await paused.Task.WaitAsync(TimeSpan.FromSeconds(5));
        await _host.EventHandler.Send(dropped);
        // A plain plugin-to-plugin event is also sent while paused, so the empty check on the
        // other plugin covers those events as well as bus-bound ones.
        await _host.EventHandler.Send(new Event { SenderPluginUrn = Sender });
        // Waiting for the drop log of this exact instance marks a point after which the dropped
        // event has been handled.
        await WaitFor(() => _host.Logs.Any(log => log.Data == dropped));

        // Single also requires exactly one log entry for the dropped event.
        Assert.Contains("was dropped", _host.Logs.Single(log => log.Data == dropped).Text);
        Assert.Empty(_other.Received);
        Assert.DoesNotContain(_host.Bus.Sent, sent => sent is ComponentErrorFixedEvent);
        await _host.EventHandler.Send(new Resume());
        // The same instance is sent again after Resume and now reaches both the bus and the other
        // plugin, so the pause does not leave routing blocked.
        await _host.EventHandler.Send(dropped);
        await _host.BusEvent<ComponentErrorFixedEvent>();
        await WaitFor(() => !_other.Received.IsEmpty);
    }
}
