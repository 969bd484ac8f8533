/*
 * Asks a plugin to remove one component, identified by its id and the plugin's Urn, with the reply
 * typed as RemoveComponentResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class RemoveComponentCommand : Command<ReturnAddressHeader<RemoveComponentResult>>
{
	public Guid ComponentUId { get; }
	public Urn PluginUrn { get; }

	/// <summary>
	/// Unlike most commands here, the header is the second parameter.
	/// </summary>
	public RemoveComponentCommand(System.Guid componentUId, ReturnAddressHeader<RemoveComponentResult> header, Urn pluginUrn)
		: base(header)
	{
		ComponentUId = componentUId;
		PluginUrn = pluginUrn;
	}
}
