/*
 * Builds a Ninject kernel for the plugins bridge from the dependencies the caller supplies,
 * resolves one MessageAdapter from it, and passes every Handle, CanHandle and UnhandledError call
 * straight to that adapter. The constructor binds the caller's bus, error agent, log agent and
 * plugin-event agent as constants. It registers each plugin root and every message consumer those
 * plugins report, and only then resolves the adapter, so all of these bindings exist before the
 * object graph is built.
 */
using AgentModel.Contract;
using EditorModule.MessageSystem;
using FunctionalProgramming;
using MessageBus;
using Ninject;
using JalmenexAlta.Messages;
using PluginsBridge.Application;
using PluginsBridge.Application.Messages;
using PluginsBridge.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PluginsBridge.Application.Messages.PluginsAdapter;
using Event = MessageBus.Event;

namespace PluginsBridge;

public class CompositionRoot: IMessageEndPoint
{
    readonly MessageAdapter _messageAdapter;

    public CompositionRoot(IMessageBus messageBus,
        IAgent<Exception> errorHandler, // extra dependencies in addition to IMessageBus go here
        IAgent<LogMessage> logAgent,
        IEnumerable<PluginCompositionRoot> editorPlugins, 
        IAgent<IPluginEventHandlerMessage> pluginEventHandler)
    {
        var kernel = new StandardKernel(new InjectModule());

        kernel.Bind<IAgent<Exception>>().ToConstant(errorHandler).InSingletonScope();
        kernel.Bind<IAgent<LogMessage>>().ToConstant(logAgent).InSingletonScope();
        kernel.Bind<IMessageBus>().ToConstant(messageBus).InSingletonScope();
        
        // Unlike the constants above, this binding sets no scope, but ToConstant hands out the
        // same instance on every resolution anyway.
        kernel.Bind<IAgent<IPluginEventHandlerMessage>>().ToConstant(pluginEventHandler);
        
        // Some wraps the sequence so both Tap steps run on it in order. Each consumer gets its own
        // IMessageConsumer binding, so several bindings of that type can exist side by side.
        Prelude.Some(editorPlugins)
            .Tap(list => list.ForEach(item => kernel.Bind<PluginCompositionRoot>().ToConstant(item).InSingletonScope()))
            .Tap(list => list.SelectMany(item => item.GetMessageConsumersV2())
                .ForEach(consumer => kernel.Bind<IMessageConsumer>().ToConstant(consumer).InSingletonScope()));

        // Create the entire tree from the top down, that way the caller only has to hold
        // onto this one "root object"
        _messageAdapter = kernel.Get<MessageAdapter>();
    }

    public Task Handle(Message command)
    {
        return _messageAdapter.Handle(command);
    }

    public bool CanHandle(Event @event)
    {
        return _messageAdapter.CanHandle(@event);
    }

    public Task UnhandledError(Exception exception)
    {
        return _messageAdapter.UnhandledError(exception);
    }
}
