/*
 * Carries a request to open a component from one or more files, naming the plugin, the component
 * id and a TargetComponent. Its ReturnAddressHeader fixes the reply type to
 * OpenComponentFromFileResult.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class OpenComponentFromFileCommand : Command<ReturnAddressHeader<OpenComponentFromFileResult>>
{
	/// <summary>
	/// Stored as given; the constructor does not check for an empty or default array.
	/// </summary>
	public ImmutableArray<string> FileNames { get; }
	public Urn PluginUrn { get; }
	public Guid ComponentUId { get; }
	public TargetComponent TargetComponent { get; }

	public OpenComponentFromFileCommand(ReturnAddressHeader<OpenComponentFromFileResult> header, ImmutableArray<string> fileNames, Urn pluginUrn, Guid componentUId, TargetComponent targetComponent) : base(header)
	{
		PluginUrn = pluginUrn;
		ComponentUId = componentUId;
		FileNames = fileNames;
		TargetComponent = targetComponent;
	}
}
