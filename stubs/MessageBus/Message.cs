/*
 * Stand-in for the MessageBus library: the message kinds that travel on the IDE's bus.
 */
namespace MessageBus;

public abstract class Message;

public abstract class Command : Message;

public abstract class Command<THeader>(THeader header) : Command
{
    public THeader Header { get; } = header;
}

public abstract class Event : Message;

public interface IMessageChannel<in T>
{
    Task Send(T message);
}
