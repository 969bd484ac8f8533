/*
 * Stand-in for the AgentModel library: an agent whose subclasses register a handler per message
 * type; a message goes to the handler of its most derived registered type.
 */
using AgentModel.Contract;

namespace AgentModel;

public abstract class BaseAgent
{
    private readonly Dictionary<Type, Func<object, Task>> _handlers = new();
    private readonly IAgent<LogMessage> _logAgent;
    private readonly bool _logsMessages;

    /// <param name="name">The agent's name; null takes the name of its type.</param>
    /// <param name="logsMessages">Whether every message handled is logged.</param>
    protected BaseAgent(IAgent<Exception> errorHandler, IAgent<LogMessage> logAgent, string? name, bool logsMessages)
    {
        _logAgent = logAgent;
        _logsMessages = logsMessages;
        Self = Agent.Start<object>(name ?? Agent.NameFromType(this), Dispatch, errorHandler.Send, logAgent.Send);
    }

    protected IAgent<object> Self { get; }

    public string Name => Self.Name;

    public StopWaiting Stop() => Self.Stop();

    protected void RegisterHandler<T>(Action<T> handler) => _handlers[typeof(T)] = message =>
    {
        handler((T)message);
        return Task.CompletedTask;
    };

    protected void RegisterHandler<T>(Func<T, Task> handler) => _handlers[typeof(T)] = message => handler((T)message);

    private async Task Dispatch(object message)
    {
        if (_logsMessages)
            await _logAgent.Send(new LogMessage(message.GetType().Name, message));
        for (var type = message.GetType(); type is not null; type = type.BaseType)
        {
            if (_handlers.TryGetValue(type, out var handler))
            {
                await handler(message);
                return;
            }
        }
        throw new NotSupportedException($"{Self.Name} has no handler for {message.GetType().Name}");
    }
}
