/*
 * A parameterless request to clear every breakpoint; its only content is the header that types the
 * reply as RemoveAllBreakpointsResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;

namespace PluginsBridge.Messages.Commands;

public sealed class RemoveAllBreakpointsCommand: Command<ReturnAddressHeader<RemoveAllBreakpointsResult>>
{
	public RemoveAllBreakpointsCommand(ReturnAddressHeader<RemoveAllBreakpointsResult> header) : base(header)
	{
	}
}
