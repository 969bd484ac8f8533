/*
 * Asks a plugin to move the debugger location within a component to the given DocumentRange.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class UpdateDebuggerLocationCommand : Command<ReturnAddressHeader<UpdateDebuggerLocationResult>>
{
	public Guid ComponentUId { get; init; }
	public DocumentRange Range { get; init; }
	public Urn PluginUrn { get; init; }

	/// <summary>
	/// Only the channel is a constructor argument; ComponentUId, Range and PluginUrn are set with
	/// init or keep their defaults.
	/// </summary>
	public UpdateDebuggerLocationCommand(IMessageChannel<UpdateDebuggerLocationResult> returnChannel)
		: base(new ReturnAddressHeader<UpdateDebuggerLocationResult>(returnChannel))
	{
	}
}
