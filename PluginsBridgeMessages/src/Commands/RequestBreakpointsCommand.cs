/*
 * Asks for the current breakpoints and carries no data besides the reply channel, which it wraps
 * in a header typed to RequestBreakpointsResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;

namespace PluginsBridge.Messages.Commands;

public sealed class RequestBreakpointsCommand : Command<ReturnAddressHeader<RequestBreakpointsResult>>
{
	public RequestBreakpointsCommand(IMessageChannel<RequestBreakpointsResult> channel) : base(
		new ReturnAddressHeader<RequestBreakpointsResult>(channel))
	{
	}
}
