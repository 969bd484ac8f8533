/*
 * Translates messages between the bus and the editor plugins. From turns an editor plugin's event
 * into the bridge's own bus message and stamps most of them with the given project id. To(Command)
 * turns a bus command into a ForwardMessage aimed at one plugin's Urn. To(Event) turns an event
 * from another module into the matching editor event. All three are switches on the runtime type
 * with no shared state, and a type without an arm throws NotSupportedException, so each new
 * message that crosses the bridge needs an arm here.
 */
using System.Collections.Immutable;
using System.Linq;
using FunctionalCollections;
using FunctionalProgramming;
using UniformResourceName;

namespace PluginsBridge.Infrastructure
{
    /// <summary>
    /// Has no fields. Each method builds a new message from its argument alone, plus the project id
    /// in From.
    /// </summary>
    class Translator
    {
        /// <summary>
        /// The editor event does not carry projectId; it is added here. The component, program
        /// link, error, connection-settings-applied, break-connection and name-mismatch arms pass
        /// it on. The breakpoint, online variable, connection-settings-not-applied and
        /// breakpoints-state arms leave it out, so those bus messages name no project.
        /// </summary>
        internal static MessageBus.Message From(EditorModule.MessageSystem.Event ev, System.Guid projectId)
        {
            // Breakpoint lists are mapped one by one through Application.Translator.From and
            // gathered into an FList in their original order. ComponentNameChangedEvent converts
            // its component the same way. Program link images are wrapped with
            // ImmutableArray.Create<byte>. Login and password pass through unchanged in
            // ConnectionSettingsAppliedEvent. The not-applied arm uses an initializer and sets
            // PluginUrn from the sender Urn, and the online variable collection arm reads that Urn
            // from ev. The two name-mismatch events come out under the shorter
            // NameMismatchWithFileName names. Every other event type throws NotSupportedException.
            return ev switch
            {
                EditorModule.Messages.Events.OnlineMode.EnabledBreakpointsAddedEvent breakpointAdded =>
                    new Messages.Events.OnlineMode.BreakpointsAddedEvent(FList.CreateRange<Messages.Breakpoint>(breakpointAdded.Breakpoints.Select<EditorModule.Messages.OnlineMode.Breakpoint, Messages.Breakpoint>(Application.Translator.From).ToArray())),

                EditorModule.Messages.Events.OnlineMode.EnabledBreakpointsRemovedEvent breakpointRemoved =>
                    new Messages.Events.OnlineMode.BreakpointsRemovedEvent(FList.CreateRange<Messages.Breakpoint>(breakpointRemoved.Breakpoints.Select<EditorModule.Messages.OnlineMode.Breakpoint, Messages.Breakpoint>(Application.Translator.From).ToArray())),

                EditorModule.Messages.Events.ComponentBecameUnavailableEvent becameUnavailable =>
                    new Messages.Events.ComponentBecameUnavailableEvent(becameUnavailable.ComponentUId, projectId),

                EditorModule.Messages.Events.ComponentNameChangedEvent componentNameChanged =>
                    new Messages.Events.ComponentNameChangedEvent(componentNameChanged.SenderPluginUrn, componentNameChanged.OldName, Application.Translator.From(componentNameChanged.Component), projectId),

                EditorModule.Messages.Events.ProgramsLinkedToTaskEvent programsLinked =>
                    new Messages.Events.ProgramsLinkedToTaskEvent(programsLinked.TaskComponentUId, programsLinked.ProgramNames, programsLinked.SenderPluginUrn, programsLinked.ProgramExecutionOrder, projectId),

                EditorModule.Messages.Events.ProgramLinkBecameInvalidEvent linkBecameInvalid =>
                    new Messages.Events.ProgramLinkBecameInvalidEvent(linkBecameInvalid.TaskComponentUId, linkBecameInvalid.ProgramLinkOrder, linkBecameInvalid.ProgramName, linkBecameInvalid.ErrorTitle, linkBecameInvalid.ErrorMessage, ImmutableArray.Create<byte>(linkBecameInvalid.Image), projectId),

                EditorModule.Messages.Events.ProgramLinkBecomeValidEvent programLinkBecomeValid =>
                    new Messages.Events.ProgramLinkBecomeValidEvent(programLinkBecomeValid.TaskComponentUId, programLinkBecomeValid.ProgramLinkOrder, programLinkBecomeValid.ProgramName, ImmutableArray.Create<byte>(programLinkBecomeValid.Image), projectId),

                EditorModule.Messages.Events.ComponentErrorDetectedEvent compErrorDetected =>
                    new Messages.Events.ComponentErrorDetectedEvent(compErrorDetected.ComponentUId, projectId),

                EditorModule.Messages.Events.ComponentErrorFixedEvent compErrorFixed =>
                    new Messages.Events.ComponentErrorFixedEvent(compErrorFixed.ComponentUId, projectId),

                EditorModule.Messages.Events.ConnectionSettingsAppliedEvent settingsApplied =>
                    new Messages.Events.ConnectionSettingsAppliedEvent(settingsApplied.Login, settingsApplied.Password, settingsApplied.IpAddress, settingsApplied.Port, settingsApplied.ConnectionSettingsComponentUId, projectId),

                EditorModule.Messages.Events.ConnectionSettingsNotAppliedEvent settingsNotApplied =>
                    new Messages.Events.ConnectionSettingsNotAppliedEvent
                    {
                        ConnectionSettingsComponentUId = settingsNotApplied.ConnectionSettingsComponentUId,
                        PluginUrn = settingsNotApplied.SenderPluginUrn
                    },

                EditorModule.Messages.Events.BreakConnectionStartedEvent _ =>
                    new Messages.Events.BreakConnectionStartedEvent(projectId),

                EditorModule.Messages.Events.ProgramUnlinkedFromTaskEvent programUnlinked =>
                    new Messages.Events.ProgramUnlinkedFromTaskEvent(programUnlinked.TaskComponentUId, programUnlinked.ProgramName, programUnlinked.ProgramExecutionOrder, projectId),

                EditorModule.Messages.Events.ProgramLinkOrderChangedEvent programLinkOrderChanged =>
                    new Messages.Events.ProgramLinkOrderChangedEvent(programLinkOrderChanged.TaskComponentUId, programLinkOrderChanged.ProgramName, programLinkOrderChanged.OldOrder, programLinkOrderChanged.NewOrder, projectId),
                EditorModule.Messages.Events.OnlineMode.OnlineVariableCollectionChangedEvent onlineVariablesChanged =>
                     new PluginsBridge.Messages.Events.OnlineMode.OnlineVariableCollectionChangedEvent(onlineVariablesChanged.OwnerVariableUIds, onlineVariablesChanged.ComponentUId, ev.SenderPluginUrn),
                EditorModule.Messages.Events.OnlineMode.VariableValueChangedEvent valueChanged =>
                    new PluginsBridge.Messages.Events.OnlineMode.VariableValueChangedEvent(valueChanged.VariableUId, valueChanged.NewValue, valueChanged.IsForced, valueChanged.IsWriteImmediately),
                EditorModule.Messages.Events.OnlineMode.VariableValueWasResetEvent reset =>
                    new PluginsBridge.Messages.Events.OnlineMode.VariableValueWasResetEvent(reset.VariableUId),
                EditorModule.Messages.Events.OnlineMode.VariableForcingResetEvent resetForcing =>
                    new PluginsBridge.Messages.Events.OnlineMode.VariableForcingResetEvent(resetForcing.VariableUId),
                EditorModule.Messages.Events.ComponentNameMismatchWithFileNameDetectedEvent detected =>
                    new Messages.Events.NameMismatchWithFileNameDetectedEvent(detected.ComponentUId, detected.ComponentName, detected.FileName, projectId),
                EditorModule.Messages.Events.ComponentNameMismatchWithFileNameFixedEvent fixedEvent =>
                    new Messages.Events.NameMismatchWithFileNameFixedEvent(fixedEvent.ComponentUId, projectId),
                EditorModule.Messages.Events.OnlineMode.BreakpointsStateChangedEvent _ =>
                    new Messages.Events.OnlineMode.BreakpointsStateChangedEvent(),

                _ => throw new System.NotSupportedException(),
            };
        }

        /// <summary>
        /// Only ConnectToDeviceCommand is handled. It becomes an ApplyConnectionSettingsCommand
        /// addressed to ConnectionSettingsPluginUrn, so only that plugin receives it. The command
        /// built here is given no reply channel or project id. The outcome can come back through
        /// the ConnectionSettingsApplied and NotApplied events that From maps. Any other command
        /// throws NotSupportedException.
        /// </summary>
        internal static Application.Messages.PluginsAdapter.ForwardMessage To(MessageBus.Command command)
        {
            // Example: a ConnectToDeviceCommand with SettingsComponentUId G and
            // ConnectionSettingsPluginUrn U gives ForwardMessage(U, ApplyConnectionSettingsCommand
            // { ConnectionSettingsComponentUId = G }).
            return command switch
            {
                Messages.Commands.ConnectToDeviceCommand connectTo =>
                    new Application.Messages.PluginsAdapter.ForwardMessage(connectTo.ConnectionSettingsPluginUrn, new EditorModule.Messages.Commands.ApplyConnectionSettingsCommand
                    {
                        ConnectionSettingsComponentUId = connectTo.SettingsComponentUId
                    }),
                _ =>
                    throw new System.NotSupportedException()
            };
        }

        /// <summary>
        /// Returns object because the editor events built here are handed on without a common
        /// static type. Every arm sets SenderPluginUrn to default, so these events name no sending
        /// plugin. Any event not listed, such as ProjectCreationStartedEvent, throws
        /// NotSupportedException.
        /// </summary>
        internal static object To(MessageBus.Event @event)
        {
            // ProjectCreatedEvent passes only its file name. Each device event copies address,
            // port, login and password. Polling-failed and connection-lost events also copy the
            // error title and message. The connected event adds the device details and the running
            // and autorun flags. The online mode arms copy the variable and component ids, and a
            // parsing failure adds its message. Example: VariableWrittenEvent { VariableUId = V,
            // ComponentUId = C } becomes the editor's VariableWrittenEvent { SenderPluginUrn =
            // default, VariableUId = V, ComponentUId = C }.
            return @event switch
            {
                ProjectTree.Messages.Events.ProjectCreatedEvent created =>
                    new EditorModule.Messages.Events.ProjectCreatedEvent
                    {
                        SenderPluginUrn = default,
                        FileName = created.FileName
                    },
                DeviceCommunication.Messages.Events.StartPollingFailedEvent failed =>
                    new EditorModule.Messages.Events.StartPollingFailedEvent
                    {
                        SenderPluginUrn = default,
                        ErrorMessage = failed.ErrorMessage,
                        ErrorTitle = failed.ErrorTitle,
                        IpAddress = failed.IpAddress,
                        Login = failed.Login,
                        Password = failed.Password,
                        Port = failed.Port
                    },

                DeviceCommunication.Messages.Events.DeviceDisconnectedEvent disconnected =>
                    new EditorModule.Messages.Events.DeviceDisconnectedEvent
                    {
                        SenderPluginUrn = default,
                        IpAddress = disconnected.IpAddress,
                        Login = disconnected.Login,
                        Password = disconnected.Password,
                        Port = disconnected.Port
                    },

                DeviceCommunication.Messages.Events.DeviceConnectionLostEvent lostEvent =>
                    new EditorModule.Messages.Events.DeviceConnectionLostEvent()
                    {
                        SenderPluginUrn = default,
                        Port = lostEvent.Port,
                        Login = lostEvent.Login,
                        Password = lostEvent.Password,
                        IpAddress = lostEvent.IpAddress,
                        ErrorMessage = lostEvent.ErrorMessage,
                        ErrorTitle = lostEvent.ErrorTitle
                    },

                DeviceCommunication.Messages.Events.DeviceConnectedEvent connected =>
                    new EditorModule.Messages.Events.DeviceConnectedEvent()
                    {
                        SenderPluginUrn = default,
                        DeviceName = connected.DeviceName,
                        DeviceModel = connected.DeviceModel,
                        DeviceModification = connected.DeviceModification,
                        DeviceVersion = connected.DeviceVersion,
                        IpAddress = connected.IpAddress,
                        IsApplicationRunning = connected.IsApplicationRunning,
                        IsAutorunMode = connected.IsAutorunMode,
                        Login = connected.Login,
                        Password = connected.Password,
                        Port = connected.Port
                    },

                OnlineMode.Messages.Events.VariableWrittenEvent written =>
                    new EditorModule.Messages.Events.OnlineMode.VariableWrittenEvent()
                    {
                        SenderPluginUrn = default,
                        VariableUId = written.VariableUId,
                        ComponentUId = written.ComponentUId
                    },

                OnlineMode.Messages.Events.VariableReadyToWriteToDeviceEvent writeToDevice =>
                    new EditorModule.Messages.Events.OnlineMode.VariableReadyToWriteToDeviceEvent()
                    {
                        SenderPluginUrn = default,
                        VariableUId = writeToDevice.VariableUId,
                        ComponentUId = writeToDevice.ComponentUId
                    },

                OnlineMode.Messages.Events.VariableValueParsingFailedEvent parsingFailed =>
                    new EditorModule.Messages.Events.OnlineMode.VariableValueParsingFailedEvent()
                    {
                        SenderPluginUrn = default,
                        VariableUId = parsingFailed.VariableUId,
                        ComponentUId = parsingFailed.ComponentUId,
                        ErrorMessage = parsingFailed.ErrorMessage
                    },
                _ =>
                    throw new System.NotSupportedException()
            };
        }
    }
}
