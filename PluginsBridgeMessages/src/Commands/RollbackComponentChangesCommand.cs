/*
 * Asks a plugin to discard the changes to one component; on success the
 * RollbackComponentChangesResult reply hands back a ProjectComponent.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class RollbackComponentChangesCommand : Command<ReturnAddressHeader<RollbackComponentChangesResult>>
{
	public Guid ComponentUId { get; }
	public Urn PluginUrn { get; }

	/// <summary>
	/// Takes the raw channel and builds the header itself, so callers never construct a
	/// ReturnAddressHeader.
	/// </summary>
	public RollbackComponentChangesCommand(
		IMessageChannel<RollbackComponentChangesResult> returnChannel,
		Guid componentUId,
		Urn pluginUrn)
		: base(new ReturnAddressHeader<RollbackComponentChangesResult>(returnChannel))
	{
		ComponentUId = componentUId;
		PluginUrn = pluginUrn;
	}
}
