/*
 * Asks a plugin to save one component, identified by id and plugin Urn.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class SaveComponentCommand: Command<ReturnAddressHeader<SaveComponentResult>>
{
	public Guid ComponentUid { get; }
	public Urn PluginUrn { get; }

	/// <summary>
	/// The header is optional and defaults to null, which is passed to the base Command unchanged;
	/// the id property is spelled ComponentUid here.
	/// </summary>
	public SaveComponentCommand(Guid componentUid, Urn pluginUrn, ReturnAddressHeader<SaveComponentResult>? header = null)
	: base(header)
	{
		ComponentUid = componentUid;
		PluginUrn = pluginUrn;
	}
}
