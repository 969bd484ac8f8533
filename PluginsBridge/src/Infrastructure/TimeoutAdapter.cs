/*
 * Starts application timeouts, except in debug mode from the command line, where an infinite
 * timeout is returned instead.
 */
using AgentModel;
using AgentModel.Contract;
using PluginsBridge.Application;
using Timeout = AgentModel.Timeout;

namespace PluginsBridge.Infrastructure;

internal class TimeoutAdapter : ITimeoutProvider
{
    private readonly bool _isDebug;
    
    public TimeoutAdapter(CommandLineArguments args)
    {
        _isDebug = args.IsDebug;
    }
    
    public Timeout Start(int timeout, Func<Task> callback, IAgent<Exception> errorHandler)
    {
        if (_isDebug is false)
        {
            return Timeout.Start(timeout, callback, errorHandler);
        }

        // The callback and error handler are not passed on in this branch.
        return Timeout.AsInfinite();
    }
}
