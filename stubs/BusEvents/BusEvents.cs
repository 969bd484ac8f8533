/*
 * Stand-in for the bus events of the IDE's other modules (project tree, application, device
 * communication, online mode) that the bridge hands on to the editors.
 */
using MessageBus;

namespace ProjectTree.Messages.Events
{
    public sealed class ProjectCreatedEvent : Event
    {
        public string FileName { get; init; }
    }
}

namespace JalmenexAlta.Messages.Events
{
    public sealed class ProjectCreationStartedEvent : Event
    {
        public Guid ProjectId { get; init; }
    }
}

namespace DeviceCommunication.Messages.Events
{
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

namespace OnlineMode.Messages.Events
{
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
