/*
 * Asks the plugin named by PluginUrn to show the debugger location. The constructor takes only the
 * reply channel, and PluginUrn is set by initializer.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class ShowDebuggerLocationCommand : Command<ReturnAddressHeader<ShowDebuggerLocationResult>>
{
	public Urn PluginUrn { get; init; }

	public ShowDebuggerLocationCommand(IMessageChannel<ShowDebuggerLocationResult> returnChannel)
		: base(new ReturnAddressHeader<ShowDebuggerLocationResult>(returnChannel))
	{
	}
}
