/*
 * Stand-in for the MessageBus library: an endpoint that hands each message to the handler
 * registered for its type.
 */
namespace MessageBus;

/// <summary>
/// Handle runs the handler registered for a message's exact type, passing exceptions to
/// UnhandledError; CanHandle accepts only registered events.
/// </summary>
public interface IMessageEndPoint
{
    Task Handle(Message message);
    bool CanHandle(Event @event);
    Task UnhandledError(Exception exception);
}

public abstract class MessageEndPoint : IMessageEndPoint
{
    private readonly Dictionary<Type, Func<Message, Task>> _handlers = new();
    private readonly HashSet<Type> _events = new();

    protected void RegisterCommandHandler<T>(Func<T, Task> handler) where T : Command =>
        _handlers[typeof(T)] = message => handler((T)message);

    protected void RegisterEventHandler<T>(Func<T, Task> handler) where T : Event
    {
        _handlers[typeof(T)] = message => handler((T)message);
        _events.Add(typeof(T));
    }

    public async Task Handle(Message message)
    {
        if (!_handlers.TryGetValue(message.GetType(), out var handler))
            return;
        try
        {
            await handler(message);
        }
        catch (Exception exception)
        {
            await UnhandledError(exception);
        }
    }

    public bool CanHandle(Event @event) => _events.Contains(@event.GetType());

    public abstract Task UnhandledError(Exception exception);
}
