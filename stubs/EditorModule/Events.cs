/*
 * Stand-in for the EditorModule.Messages library: the events the editors raise for the IDE's bus
 * and the events of the IDE that reach the editors.
 */
using System.Collections.Immutable;
using EditorModule.MessageSystem;

namespace EditorModule.Messages.Events
{
    public sealed class ComponentBecameUnavailableEvent : OutsideEvent
    {
        public Guid ComponentUId { get; init; }
    }

    public sealed class ComponentNameChangedEvent : OutsideEvent
    {
        public string OldName { get; init; }
        public Component Component { get; init; }
    }

    public sealed class ProgramsLinkedToTaskEvent : OutsideEvent
    {
        public Guid TaskComponentUId { get; init; }
        public ImmutableArray<string> ProgramNames { get; init; }
        public ImmutableArray<int> ProgramExecutionOrder { get; init; }
    }

    public abstract class ProgramLinkEvent : OutsideEvent
    {
        public Guid TaskComponentUId { get; init; }
        public int ProgramLinkOrder { get; init; }
        public string ProgramName { get; init; }
        public byte[] Image { get; init; }
    }

    public sealed class ProgramLinkBecameInvalidEvent : ProgramLinkEvent
    {
        public string ErrorTitle { get; init; }
        public string ErrorMessage { get; init; }
    }

    public sealed class ProgramLinkBecomeValidEvent : ProgramLinkEvent;

    public sealed class ComponentErrorDetectedEvent : OutsideEvent
    {
        public Guid ComponentUId { get; init; }
    }

    public sealed class ComponentErrorFixedEvent : OutsideEvent
    {
        public Guid ComponentUId { get; init; }
    }

    public sealed class ConnectionSettingsAppliedEvent : OutsideEvent
    {
        public string Login { get; init; }
        public string Password { get; init; }
        public string IpAddress { get; init; }
        public string Port { get; init; }
        public Guid ConnectionSettingsComponentUId { get; init; }
    }

    public sealed class ConnectionSettingsNotAppliedEvent : OutsideEvent
    {
        public Guid ConnectionSettingsComponentUId { get; init; }
    }

    public sealed class BreakConnectionStartedEvent : OutsideEvent;

    public sealed class ProgramUnlinkedFromTaskEvent : OutsideEvent
    {
        public Guid TaskComponentUId { get; init; }
        public string ProgramName { get; init; }
        public int ProgramExecutionOrder { get; init; }
    }

    public sealed class ProgramLinkOrderChangedEvent : OutsideEvent
    {
        public Guid TaskComponentUId { get; init; }
        public string ProgramName { get; init; }
        public int OldOrder { get; init; }
        public int NewOrder { get; init; }
    }

    public sealed class ComponentNameMismatchWithFileNameDetectedEvent : OutsideEvent
    {
        public Guid ComponentUId { get; init; }
        public string ComponentName { get; init; }
        public string FileName { get; init; }
    }

    public sealed class ComponentNameMismatchWithFileNameFixedEvent : OutsideEvent
    {
        public Guid ComponentUId { get; init; }
    }

    public sealed class ProjectCreatedEvent : Event
    {
        public string FileName { get; init; }
    }

    public abstract class DeviceEvent : Event
    {
        public string IpAddress { get; init; }
        public string Port { get; init; }
        public string Login { get; init; }
        public string Password { get; init; }
    }

    public sealed class DeviceConnectedEvent : DeviceEvent
    {
        public string DeviceName { get; init; }
        public string DeviceModel { get; init; }
        public string DeviceModification { get; init; }
        public string DeviceVersion { get; init; }
        public bool IsApplicationRunning { get; init; }
        public bool IsAutorunMode { get; init; }
    }

    public sealed class DeviceConnectionLostEvent : DeviceEvent
    {
        public string ErrorTitle { get; init; }
        public string ErrorMessage { get; init; }
    }

    public sealed class StartPollingFailedEvent : DeviceEvent
    {
        public string ErrorTitle { get; init; }
        public string ErrorMessage { get; init; }
    }

    public sealed class DeviceDisconnectedEvent : DeviceEvent;
}

namespace EditorModule.Messages.Events.OnlineMode
{
    public sealed class EnabledBreakpointsAddedEvent : OutsideEvent
    {
        public ImmutableArray<Messages.OnlineMode.Breakpoint> Breakpoints { get; init; }
    }

    public sealed class EnabledBreakpointsRemovedEvent : OutsideEvent
    {
        public ImmutableArray<Messages.OnlineMode.Breakpoint> Breakpoints { get; init; }
    }

    public sealed class OnlineVariableCollectionChangedEvent : OutsideEvent
    {
        public ImmutableArray<Guid> OwnerVariableUIds { get; init; }
        public Guid ComponentUId { get; init; }
    }

    public sealed class VariableValueChangedEvent : OutsideEvent
    {
        public Guid VariableUId { get; init; }
        public string NewValue { get; init; }
        public bool IsForced { get; init; }
        public bool IsWriteImmediately { get; init; }
    }

    public sealed class VariableValueWasResetEvent : OutsideEvent
    {
        public Guid VariableUId { get; init; }
    }

    public sealed class VariableForcingResetEvent : OutsideEvent
    {
        public Guid VariableUId { get; init; }
    }

    public sealed class BreakpointsStateChangedEvent : OutsideEvent;

    public abstract class VariableEvent : Event
    {
        public Guid VariableUId { get; init; }
        public Guid ComponentUId { get; init; }
    }

    public sealed class VariableWrittenEvent : VariableEvent;

    public sealed class VariableReadyToWriteToDeviceEvent : VariableEvent;

    public sealed class VariableValueParsingFailedEvent : VariableEvent
    {
        public string ErrorMessage { get; init; }
    }
}
