/*
 * Stand-in for the AgentModel library: a mailbox that handles one message at a time and hands a
 * handler's exception to its error callback.
 */
using System.Threading.Channels;
using AgentModel.Contract;

namespace AgentModel;

public static class Agent
{
    public static IAgent<T> Start<T>(string name, Func<T, Task> handle, Func<Exception, Task> onError, Func<LogMessage, Task> log) =>
        new Mailbox<T>(name, handle, onError, log);

    public static string NameFromType(object owner) => owner.GetType().Name;

    private sealed class Mailbox<T> : IAgent<T>
    {
        private readonly Channel<T> _messages = Channel.CreateUnbounded<T>(new UnboundedChannelOptions { SingleReader = true });

        public Mailbox(string name, Func<T, Task> handle, Func<Exception, Task> onError, Func<LogMessage, Task> log)
        {
            Name = name;
            Task.Run(async () =>
            {
                await foreach (var message in _messages.Reader.ReadAllAsync())
                {
                    try
                    {
                        await handle(message);
                    }
                    catch (Exception exception)
                    {
                        await onError(exception);
                    }
                }
                await log(new LogMessage($"{name} stopped", name));
            });
        }

        public string Name { get; }

        public Task Send(T message) => _messages.Writer.TryWrite(message)
            ? Task.CompletedTask
            : Task.FromException(new InvalidOperationException($"{Name} is stopped"));

        public StopWaiting Stop()
        {
            _messages.Writer.TryComplete();
            return new StopWaiting();
        }
    }
}
