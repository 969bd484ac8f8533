/*
 * Asks a plugin to remove the listed online variables from one component. Only the reply channel
 * goes through the constructor; the component id, variable ids and plugin Urn are set with init.
 * If VariableIds is left unset it is a default ImmutableArray, not an empty one.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class RemoveOnlineVariablesCommand : Command<ReturnAddressHeader<RemoveOnlineVariablesResult>>
{
	public Guid ComponentUId { get; init; }
	public ImmutableArray<Guid> VariableIds { get; init; }
	public Urn PluginUrn { get; init; }

	public RemoveOnlineVariablesCommand(IMessageChannel<RemoveOnlineVariablesResult> returnChannel)
		: base(new ReturnAddressHeader<RemoveOnlineVariablesResult>(returnChannel))
	{
	}
}
