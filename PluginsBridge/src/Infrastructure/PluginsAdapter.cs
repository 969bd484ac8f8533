/*
 * Delivers forwarded commands to the editor plugin whose urn the message names. The work runs on
 * an agent started in the constructor with Handle as its handler, and Send, Stop and Name all
 * delegate to that agent.
 */
using AgentModel;
using AgentModel.Contract;
using UniformResourceName;
using EditorModule.MessageSystem;
using FunctionalProgramming;
using PluginsBridge.Application.Messages;
using PluginsBridge.Application.Messages.PluginsAdapter;

namespace PluginsBridge.Infrastructure;

internal class PluginsAdapter : IAgent<ForwardMessage>
{
    private readonly IAgent<Exception> _errorHandler;
    private readonly Dictionary<Urn, IMessageConsumer> _editorPlugins;
    private readonly IAgent<ForwardMessage> _self;
    public PluginsAdapter(
        IAgent<Exception> errorHandler, 
        IAgent<LogMessage> logAgent, 
        IEnumerable<IMessageConsumer> editorPlugins)
    {
        _errorHandler = errorHandler;
        // Keyed by PluginUrn. ToDictionary throws if two plugins share a urn.
        _editorPlugins = editorPlugins.ToDictionary(item => item.PluginUrn);
        _self = Agent.Start<ForwardMessage>(Agent.NameFromType(this), Handle, errorHandler.Send, logAgent.Send);
    }

    private Task Handle(ForwardMessage msg)
    {
        // There are three outcomes. A known urn receives the inner command. A default urn finds no
        // plugin, so the message is dropped. An unknown urn sends PluginNotFoundResult back on the
        // return channel when the command is a ReturnAddressCommand, and reports the exception to
        // the error handler at the same time.
        return GetEditingPlugin(msg.PluginUrn).Match(option =>
            option.Tap(plugin => plugin.SendMessage(msg.InternalCommand)).Ignore(),
            ex => Task.WhenAll(msg.InternalCommand.AsOption<ReturnAddressCommand>().Tap(c => 
                    c.Header.ReturnChannel.Send(new PluginNotFoundResult()).AsTask()), _errorHandler.Send(ex)));
    }
    
    private Result<Option<IMessageConsumer>> GetEditingPlugin(Urn urn)
    {
        if (urn == default)
        {
            return Prelude.Ok<Option<IMessageConsumer>>(Prelude.None);
        }
        
        if (_editorPlugins.TryGetValue(urn, out var plugin))
        {
            return Prelude.Ok(Prelude.Some(plugin));
        }
        // The exception becomes the failed Result through an implicit conversion.
        return new InvalidOperationException(string.Format(Properties.Resources.EditorNotFound, urn));
    }

    public Task Send(ForwardMessage message) => _self.Send(message);
    public StopWaiting Stop() => _self.Stop();
    public string Name => _self.Name;
}
