/*
 * Stand-in for the EditorModule.MessageSystem library: how the host reaches its editor plugins
 * and how they raise events and answer commands.
 */
using UniformResourceName;

namespace EditorModule.MessageSystem;

public abstract class PluginCompositionRoot
{
    public abstract IEnumerable<IMessageConsumer> GetMessageConsumersV2();
}

public interface IMessageConsumer
{
    Urn PluginUrn { get; }
    Task SendMessage(object message);
}

public class Event
{
    public Urn SenderPluginUrn { get; init; }
}

/// <summary>An event that leaves the editors for the IDE's bus.</summary>
public abstract class OutsideEvent : Event;

public interface IEventHandler
{
    Task Send(Event @event);
}

public interface IReturnChannel
{
    ValueTask Send(object reply);
}

public sealed class ReturnHeader(IReturnChannel returnChannel)
{
    public IReturnChannel ReturnChannel { get; } = returnChannel;
}

/// <summary>A command whose one reply goes back through its header.</summary>
public abstract record ReturnAddressCommand(ReturnHeader Header);
