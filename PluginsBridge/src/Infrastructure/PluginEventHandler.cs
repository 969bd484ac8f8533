/*
 * Agent that relays events raised by editor plugins. Outside events are republished on the message
 * bus with the current project id, and both outside and plain events are forwarded to every plugin
 * except the one that sent them. Pause and Resume messages switch a flag that blocks this
 * relaying. ChangeProjectId sets the id used when republishing.
 */
using System.Collections.Immutable;
using AgentModel;
using AgentModel.Contract;
using EditorModule.MessageSystem;
using FunctionalCollections;
using FunctionalProgramming;
using MessageBus;
using JalmenexAlta.Messages.Events;
using PluginsBridge.Application.Messages;
using ProjectTree.Messages.Events;
using Event = EditorModule.MessageSystem.Event;

namespace PluginsBridge.Infrastructure;

public class PluginEventHandler : BaseAgent, IEventHandler, IAgent<IPluginEventHandlerMessage>
{
    private readonly Lazy<FList<IMessageConsumer>> _editorPlugins;
    private readonly IAgent<LogMessage> _logAgent;
    private readonly IMessageBus _messageBus;
    private bool _isPaused;
    private Guid _projectId;
    
    public PluginEventHandler(IAgent<Exception> errorHandler, 
        IAgent<LogMessage> logAgent, 
        IEnumerable<PluginCompositionRoot> editorPlugins, 
        IMessageBus messageBus) : base(errorHandler, logAgent, null, false)
    {
        // The consumers are collected from the composition roots on first use, not at
        // construction.
        _editorPlugins = new Lazy<FList<IMessageConsumer>>(() => editorPlugins.SelectMany(item => item.GetMessageConsumersV2()).ToFList());
        _logAgent = logAgent;
        _messageBus = messageBus;
        RegisterHandler<OutsideEvent>(Handle);
        // Plain plugin events are only forwarded to other plugins and never put on the bus. While
        // paused, they are dropped without any log entry.
        RegisterHandler<Event>(ev => Prelude.Some()
            .Where(_ => !_isPaused)
            .Tap(_ => ForwardToOtherPlugins(ev)));

        RegisterHandler<ChangeProjectId>(Handle);
        RegisterHandler<Pause>(Handle);
        RegisterHandler<Resume>(Handle);
    }

    private void Handle(ChangeProjectId c) => _projectId = c.NewProjectId;

    private void Handle(Resume c) => _isPaused = false;
    
    /// <summary>
    /// The flag is set before the optional OnExecuted callback runs, so the callback already sees
    /// pausing in effect.
    /// </summary>
    private Task Handle(Pause c)
    {
        return Prelude.Some()
            .Tap(_ => _isPaused = true)
            .Tap(_ => c.OnExecuted.Tap(func => func()));
    }

    private Task Handle(OutsideEvent ev)
    {
        // While paused, the event is logged as dropped and is neither published nor forwarded.
        return Prelude.Some()
            .Where(_ => !_isPaused)
            .IfNone(() => _logAgent.Send(new LogMessage(Properties.Resources.MessageWasDropped,ev)))
            .Tap(_ => _messageBus.Send(Translator.From(ev, _projectId)))
            .Tap(_ => ForwardToOtherPlugins(ev))
            .Ignore();
    }

    private Task ForwardToOtherPlugins(Event ev)
    {
        // Skipping the consumer whose urn equals SenderPluginUrn keeps a plugin from receiving its
        // own event back.
        return _editorPlugins.Value.ForEach(consumer =>
            consumer.PluginUrn == ev.SenderPluginUrn ? Task.CompletedTask : consumer.SendMessage(ev));
    }

    public Task Send(Event @event) => Self.Send(@event);

    public Task Send(IPluginEventHandlerMessage message) => Self.Send(message);
}
