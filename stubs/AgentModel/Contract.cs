/*
 * Stand-in for the AgentModel.Contract library: what an agent offers, and a log entry.
 */
namespace AgentModel.Contract;

public interface IAgent<in T>
{
    Task Send(T message);
    StopWaiting Stop();
    string Name { get; }
}

/// <summary>Ends when the agent has handled the messages it had queued before it was stopped.</summary>
public sealed class StopWaiting(Task stopped)
{
    public Task Stopped { get; } = stopped;
}

public sealed record LogMessage(string Text, object Data);
