/*
 * Registers the bridge's own services in the kernel that the composition root creates; the root
 * then adds the externally supplied agents, bus and plugin bindings on top. Nearly every binding
 * is singleton-scoped, so each interface resolves to one shared instance for the kernel's
 * lifetime. When MessageAdapter is resolved, all the services that depend on one another are
 * therefore wired to the same objects.
 */
using AgentModel.Contract;
using EditorModule.MessageSystem;
using FunctionalProgramming;
using MessageBus;
using Ninject;
using Ninject.Modules;
using Ninject.Syntax;
using PluginsBridge.Application;
using PluginsBridge.Application.Messages;
using PluginsBridge.Infrastructure;
using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using PluginsBridge.Application.Messages.PluginsAdapter;

namespace PluginsBridge;

internal class InjectModule : NinjectModule
{
    /// <summary>
    /// Ninject runs Load when the module is passed to the kernel. Binding a type here that the
    /// composition root also binds as a constant would make a single-instance Get of that type fail
    /// because of multiple bindings.
    /// </summary>
    public override void Load()
    {
        // External
        Bind<MessageAdapter>().ToSelf().InSingletonScope();

        // Domain
        Bind<IBuildProjectComponentService>().To<BuildProjectComponentService>().InSingletonScope();

        // Infrastructure
        Bind<IAgent<ForwardMessage>>().To<PluginsAdapter>().InSingletonScope();
        Bind<ISaveComponentService>().To<SaveComponentService>().InSingletonScope();
        Bind<ICreateNewComponentService>().To<CreateNewComponentService>().InSingletonScope();

        // Output ports
        Bind<IReturnAddress>().ToMethod(s => new ReturnAddress(s.Kernel.Get<IAgent<Exception>>().Send))
            .InSingletonScope();
        Bind<IRenameComponentService>().To<RenameComponentService>().InSingletonScope();
        Bind<IRemoveComponentService>().To<RemoveComponentService>().InSingletonScope();
        Bind<IOpenComponentFromFileService>().To<OpenComponentFromFileService>().InSingletonScope();
        Bind<IUnlinkProgramFromTaskService>().To<UnlinkProgramFromTaskService>().InSingletonScope();
        Bind<ILinkProgramsToTaskService>().To<LinkProgramsToTaskService>().InSingletonScope();
        Bind<IVerifyComponentService>().To<VerifyComponentService>().InSingletonScope();
        Bind<IResetPluginService>().To<ResetPluginsService>().InSingletonScope();
        Bind<IAddChildComponentToParentService>().To<AddChildComponentToParentService>().InSingletonScope();
        Bind<ISyncComponentNameService>().To<SyncComponentNameService>().InSingletonScope();
        Bind<IChangeFileNameService>().To<ChangeFileNameService>().InSingletonScope();
        Bind<ITimeoutProvider>().To<TimeoutAdapter>().InSingletonScope();
        Bind<IDisableOnlineModeService>().To<DisableOnlineModeService>().InSingletonScope();
        Bind<IImportTagsService>().To<ImportTagsService>().InSingletonScope();
        Bind<IRollbackComponentChangesService>().To<RollbackComponentChangesService>().InSingletonScope();
        // The arguments are read when this binding is first resolved, and the result is then
        // cached. If there is no current Avalonia application, or its lifetime is not a classic
        // desktop lifetime, args is null and is treated as empty, so IsDebug stays false for the
        // kernel's lifetime.
        Bind<CommandLineArguments>().ToMethod(_ =>
        {
            var args = (Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.Args;
            return new CommandLineArguments(args);
        }).InSingletonScope();
        Bind<IEnableOnlineModeService>().To<EnableOnlineModeService>().InSingletonScope();
        Bind<IUpdateDebuggerLocationService>().To<UpdateDebuggerLocationService>().InSingletonScope();
        Bind<IRemoveDebuggerMarkerService>().To<RemoveDebuggerMarkerService>().InSingletonScope();
        Bind<IRemoveAllBreakpointsService>().To<RemoveAllBreakpointsService>().InSingletonScope();
        Bind<IPollBreakpointsService>().To<PollBreakpointsService>().InSingletonScope();
        Bind<IRemoveOnlineVariablesService>().To<RemoveOnlineVariablesService>().InSingletonScope();
        Bind<IAddOnlineVariablesService>().To<AddOnlineVariablesService>().InSingletonScope();
        Bind<IShowDebuggerLocationService>().To<ShowDebuggerLocationService>().InSingletonScope();
    }
}
