/*
 * Asks a plugin to clear a component's debugger marker. The constructor takes only the reply
 * channel, so ComponentUId and PluginUrn are set by object initializer and stay at their defaults
 * if omitted.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class RemoveDebuggerMarkerCommand : Command<ReturnAddressHeader<RemoveDebuggerMarkerResult>>
{
	public Guid ComponentUId { get; init; }
	public Urn PluginUrn { get; init; }

	public RemoveDebuggerMarkerCommand(IMessageChannel<RemoveDebuggerMarkerResult> returnChannel)
		: base(new ReturnAddressHeader<RemoveDebuggerMarkerResult>(returnChannel))
	{
	}
}
