/*
 * Connects the message bus to the plugin side of the application by sending incoming commands to
 * application services and passing selected events on to editor plugins. All routing is set up
 * once, in the constructor, by registering one handler per message type on the MessageEndPoint
 * base. Most commands go straight to a service method. ConnectToDeviceCommand is instead
 * translated and posted to the plugins adapter agent. Device and project events are translated and
 * sent to every editor plugin, except ProjectCreationStartedEvent, which only updates the plugin
 * event handler's project id. Errors the endpoint reports as unhandled go to the error-handler
 * agent.
 */
using AgentModel.Contract;
using DeviceCommunication.Messages.Events;
using EditorModule.MessageSystem;
using FunctionalCollections;
using FunctionalProgramming;
using MessageBus;
using OnlineMode.Messages.Events;
using JalmenexAlta.Messages.Events;
using PluginsBridge.Application;
using PluginsBridge.Application.Messages;
using PluginsBridge.Application.Messages.PluginsAdapter;
using PluginsBridge.Messages.Commands;
using ProjectTree.Messages.Events;
using Event = MessageBus.Event;

namespace PluginsBridge.Infrastructure;

internal class MessageAdapter : MessageEndPoint
{
    private readonly IAgent<Exception> _errorHandler;
    private readonly IAgent<IPluginEventHandlerMessage> _pluginEventHandler;
    /// <summary>
    /// Built in the constructor from the injected sequence. NotifyAllPlugins walks this list on
    /// every broadcast.
    /// </summary>
    private readonly FList<IMessageConsumer> _editorPlugins;

    public MessageAdapter(
        IAgent<Exception> errorHandler,
        IBuildProjectComponentService buildProjectService,
        ICreateNewComponentService createNewComponentService,
        IAgent<ForwardMessage> pluginsAdapter,
        ISaveComponentService saveComponentService,
        IRenameComponentService renameComponentService,
        IRemoveComponentService removeComponentService,
        IOpenComponentFromFileService openComponentFromFile,
        IUnlinkProgramFromTaskService unlinkProgramFromTaskService,
        ILinkProgramsToTaskService linkProgramsToTaskService,
        IEnumerable<IMessageConsumer> editorPlugins,
        IVerifyComponentService verifyComponentService,
        IAddChildComponentToParentService addChildComponentToParentService,
        ISyncComponentNameService syncComponentNameService,
        IChangeFileNameService changeFileNameService,
        IResetPluginService resetPluginService,
        IDisableOnlineModeService disableOnlineModeService,
        IImportTagsService importTagsService,
        IRollbackComponentChangesService rollbackComponentChangesService,
        IEnableOnlineModeService enableOnlineModeService,
        IAgent<IPluginEventHandlerMessage> pluginEventHandler,
        IUpdateDebuggerLocationService updateDebuggerLocationService,
        IRemoveDebuggerMarkerService removeDebuggerMarkerService,
        IRemoveAllBreakpointsService removeAllBreakpointsService,
        IPollBreakpointsService pollBreakpointsService,
        IRemoveOnlineVariablesService removeOnlineVariablesService,
        IAddOnlineVariablesService addOnlineVariablesService,
        IShowDebuggerLocationService showDebuggerLocationService)
    {
        _errorHandler = errorHandler;
        _pluginEventHandler = pluginEventHandler;
        _editorPlugins = editorPlugins.ToFList();

        // Both create commands go to the same service. The command type picks which Handle
        // overload is bound, at compile time.
        RegisterCommandHandler<CreateComponentCommand>(createNewComponentService.Handle);
        RegisterCommandHandler<CreateComponentByFileNamesCommand>(createNewComponentService.Handle);
        RegisterCommandHandler<BuildProjectComponentCommand>(buildProjectService.Handle);

        RegisterCommandHandler<SaveComponentCommand>(saveComponentService.Handle);
        
        RegisterCommandHandler<RenameComponentCommand>(renameComponentService.Handle);
        
        RegisterCommandHandler<RemoveComponentCommand>(removeComponentService.RemoveBy);

        RegisterCommandHandler<OpenComponentFromFileCommand>(openComponentFromFile.Handle);

        RegisterCommandHandler<UnlinkProgramFromTaskCommand>(unlinkProgramFromTaskService.Handle);
        
        RegisterCommandHandler<LinkProgramsToTaskCommand>(linkProgramsToTaskService.Handle);
        
        RegisterCommandHandler<AddChildComponentCommand>(addChildComponentToParentService.Handle);

        // No service handles connecting. The command is translated into a ForwardMessage and
        // posted to the plugins adapter agent. That agent delivers it to the plugin named in it,
        // or reports that the plugin was not found.
        RegisterCommandHandler<ConnectToDeviceCommand>(c => pluginsAdapter.Send(Translator.To(c)));
        
        RegisterCommandHandler<DisableOnlineModeCommand>(disableOnlineModeService.Handle);
        
        RegisterCommandHandler<VerifyComponentCommand>(verifyComponentService.Handle);
        
        RegisterCommandHandler<ResetPluginsCommand>(resetPluginService.Handle);
        
        RegisterCommandHandler<LinkToDeviceCommand>(importTagsService.Handle);
        
        RegisterCommandHandler<SyncComponentNameCommand>(syncComponentNameService.Handle);
        
        RegisterCommandHandler<ChangeFileNameByComponentNameCommand>(changeFileNameService.Handle);
        
        RegisterCommandHandler<RollbackComponentChangesCommand>(rollbackComponentChangesService.Handle);
        
        RegisterCommandHandler<EnableOnlineModeCommand>(enableOnlineModeService.Handle);
        // Each debugger, breakpoint and online-variable command maps to a single service's Handle
        // method, with no translation in between.
        RegisterCommandHandler<UpdateDebuggerLocationCommand>(updateDebuggerLocationService.Handle);
        RegisterCommandHandler<RemoveDebuggerMarkerCommand>(removeDebuggerMarkerService.Handle);
        RegisterCommandHandler<RemoveAllBreakpointsCommand>(removeAllBreakpointsService.Handle);
        RegisterCommandHandler<RequestBreakpointsCommand>(pollBreakpointsService.Handle);
        RegisterCommandHandler<RemoveOnlineVariablesCommand>(removeOnlineVariablesService.Handle);
        RegisterCommandHandler<AddOnlineVariablesCommand>(addOnlineVariablesService.Handle);
        RegisterCommandHandler<ShowDebuggerLocationCommand>(showDebuggerLocationService.Handle);

        // Of the events registered here, only ProjectCreationStartedEvent skips the broadcast;
        // every other one goes through NotifyAllPlugins.
        RegisterEventHandler<ProjectCreatedEvent>(NotifyAllPlugins);
        RegisterEventHandler<ProjectCreationStartedEvent>(Handle);
        RegisterEventHandler<DeviceConnectedEvent>(NotifyAllPlugins);
        RegisterEventHandler<DeviceConnectionLostEvent>(NotifyAllPlugins);
        RegisterEventHandler<StartPollingFailedEvent>(NotifyAllPlugins);
        RegisterEventHandler<DeviceDisconnectedEvent>(NotifyAllPlugins);
        RegisterEventHandler<VariableWrittenEvent>(NotifyAllPlugins);
        RegisterEventHandler<VariableReadyToWriteToDeviceEvent>(NotifyAllPlugins);
        RegisterEventHandler<VariableValueParsingFailedEvent>(NotifyAllPlugins);
    }

    /// <summary>
    /// Passes the new project id to the plugin event handler, which attaches it to the outside
    /// events it later republishes onto the bus. Plugins themselves are not told about this event.
    /// </summary>
    private Task Handle(ProjectCreationStartedEvent ev)
    {
        return _pluginEventHandler.Send(new ChangeProjectId(ev.ProjectId));
    }

    /// <summary>
    /// The MessageEndPoint base calls this for errors it does not handle itself. The returned task
    /// is the one from the error-handler agent's Send.
    /// </summary>
    public override Task UnhandledError(Exception exception)
    {
        return _errorHandler.Send(exception);
    }

    /// <summary>
    /// Translates the bus event once and sends that same object to every plugin at the same time
    /// through Task.WhenAll. With no plugins, WhenAll has nothing to wait on and completes at once.
    /// </summary>
    private Task NotifyAllPlugins(Event message)
    {
        return Prelude.Some<object>(Translator.To(message))
            .Tap(msg => Task.WhenAll(_editorPlugins.Select(item => item.SendMessage(msg))))
            .Ignore();
    }
}
