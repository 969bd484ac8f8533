/*
 * Asks a plugin to add the listed online variables to one component. Only the reply channel
 * goes through the constructor; the component id, variable ids and plugin Urn are set with init.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class AddOnlineVariablesCommand : Command<ReturnAddressHeader<AddOnlineVariablesResult>>
{
	public Guid ComponentUId { get; init; }
	public ImmutableArray<Guid> VariableIds { get; init; }
	public Urn PluginUrn { get; init; }

	public AddOnlineVariablesCommand(IMessageChannel<AddOnlineVariablesResult> returnChannel)
		: base(new ReturnAddressHeader<AddOnlineVariablesResult>(returnChannel))
	{
	}
}
