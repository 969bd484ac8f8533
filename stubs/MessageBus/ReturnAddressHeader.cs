/*
 * Stand-in for the MessageBus library: the header that tells where a command's result goes.
 */
namespace MessageBus.MessageHeaders;

public sealed class ReturnAddressHeader<T>(IMessageChannel<T> returnChannel)
{
    public IMessageChannel<T> ReturnChannel { get; } = returnChannel;
}
