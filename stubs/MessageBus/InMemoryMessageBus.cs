/*
 * Stand-in for the host's message bus: an in-memory bus that hands events to the subscribed
 * endpoints that can handle them, commands to every endpoint, and keeps what was sent.
 */
using System.Collections.Concurrent;

namespace MessageBus;

public interface IMessageBus
{
    Task Send(Message message);
}

public sealed class InMemoryMessageBus : IMessageBus
{
    private readonly List<IMessageEndPoint> _endPoints = new();
    private readonly ConcurrentQueue<Message> _sent = new();

    public IReadOnlyCollection<Message> Sent => _sent;

    public void Subscribe(IMessageEndPoint endPoint) => _endPoints.Add(endPoint);

    public Task Send(Message message)
    {
        _sent.Enqueue(message);
        return Task.WhenAll(_endPoints
            .Where(endPoint => message is not Event @event || endPoint.CanHandle(@event))
            .Select(endPoint => endPoint.Handle(message)));
    }
}
