using AgentModel.Contract;
using Timeout = AgentModel.Timeout;

namespace PluginsBridge.Application;

/// <summary>Starts the timeout that a command waits for its plugin's reply.</summary>
internal interface ITimeoutProvider
{
    Timeout Start(int timeout, Func<Task> callback, IAgent<Exception> errorHandler);
}
