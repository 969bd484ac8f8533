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

/// <summary>What stopping an agent gives back.</summary>
public sealed class StopWaiting;

public sealed record LogMessage(string Text, object Data);
