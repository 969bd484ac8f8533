/*
 * Asks a plugin to rename a component to NewName; the caller builds the ReturnAddressHeader, and
 * the RenameComponentResult reply returns the name and file names.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class RenameComponentCommand: Command<ReturnAddressHeader<RenameComponentResult>>
{
	public Guid ComponentUId { get; }
	public Urn PluginUrn { get; }
	/// <summary>
	/// Passed through unchecked; null or blank names are not rejected here.
	/// </summary>
	public string NewName { get; }

	public RenameComponentCommand(ReturnAddressHeader<RenameComponentResult> header, Guid componentUId, Urn pluginUrn,
		string newName)
		: base(header)
	{
		ComponentUId = componentUId;
		PluginUrn = pluginUrn;
		NewName = newName;
	}
}
