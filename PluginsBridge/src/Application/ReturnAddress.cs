/*
 * Wraps a reply callback in a header whose channel hands each reply to that callback. Any
 * exception the callback throws goes to the error callback given to the constructor.
 */
using EditorModule.MessageSystem;

namespace PluginsBridge.Application;

/// <summary>Makes the header that brings a plugin's reply back to the service that asked.</summary>
internal interface IReturnAddress
{
    ReturnHeader Create(Func<object, Task> onReply);
}

internal sealed class ReturnAddress(Func<Exception, Task> onError) : IReturnAddress
{
    public ReturnHeader Create(Func<object, Task> onReply) => new(new ReturnChannel(onReply, onError));

    private sealed class ReturnChannel(Func<object, Task> onReply, Func<Exception, Task> onError) : IReturnChannel
    {
        public async ValueTask Send(object reply)
        {
            try
            {
                await onReply(reply);
            }
            catch (Exception exception)
            {
                // An exception leaves Send only if the error callback itself throws.
                await onError(exception);
            }
        }
    }
}
