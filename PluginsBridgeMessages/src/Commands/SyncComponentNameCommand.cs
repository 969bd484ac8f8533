/*
 * Passes a component id, plugin Urn and NewName to a plugin. Unlike RenameComponentCommand, its
 * reply, SyncComponentNameResult, reports only success or failure and returns no name or file
 * names.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class SyncComponentNameCommand : Command<ReturnAddressHeader<SyncComponentNameResult>>
{
	public Guid ComponentUId { get; }
	public Urn PluginUrn { get; }
	public string NewName { get; }

	public SyncComponentNameCommand(IMessageChannel<SyncComponentNameResult> returnChannel, Guid componentUId, Urn pluginUrn, string newName)
		: base(new ReturnAddressHeader<SyncComponentNameResult>(returnChannel))
	{
		ComponentUId = componentUId;
		PluginUrn = pluginUrn;
		NewName = newName;
	}
}
