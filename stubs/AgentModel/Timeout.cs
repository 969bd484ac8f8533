/*
 * Stand-in for the AgentModel library: a callback that runs once a number of milliseconds have
 * passed, unless the timeout is stopped first.
 */
using AgentModel.Contract;

namespace AgentModel;

public sealed class Timeout
{
    private readonly CancellationTokenSource _stopped = new();

    private Timeout()
    {
    }

    public static Timeout Start(int timeout, Func<Task> callback, IAgent<Exception> errorHandler)
    {
        var started = new Timeout();
        _ = Task.Delay(timeout, started._stopped.Token).ContinueWith(async delay =>
        {
            if (delay.IsCanceled)
                return;
            try
            {
                await callback();
            }
            catch (Exception exception)
            {
                await errorHandler.Send(exception);
            }
        }, TaskScheduler.Default);
        return started;
    }

    /// <summary>A timeout that never runs out.</summary>
    public static Timeout AsInfinite() => new();

    public void Stop() => _stopped.Cancel();
}
