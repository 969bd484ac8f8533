/*
 * Command asking a plugin to link programs to a task, answered with a LinkProgramsToTaskResult.
 * The initializers validate in declaration order (task id, orders, URN, then names), and each
 * failure throws an ArgumentException naming its parameter.
 */
using System.Collections.Immutable;
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class LinkProgramsToTaskCommand(
    ReturnAddressHeader<LinkProgramsToTaskResult> header, 
    Guid taskComponentUId, 
    ImmutableArray<int> programsExecutionOrder,
    Urn pluginUrn,
    ImmutableArray<string> programNames)
: Command<ReturnAddressHeader<LinkProgramsToTaskResult>>(header)
{
    public Guid TaskComponentUId { get; } = taskComponentUId != Guid.Empty 
        ? taskComponentUId
        : throw new ArgumentException(null, nameof(taskComponentUId));
      
    /// <summary>
    /// Needs at least one order and none negative: [0] passes, while [] or [2, -1] throws.
    /// </summary>
    public ImmutableArray<int> ProgramsExecutionOrder { get; } = programsExecutionOrder is [_, ..] && programsExecutionOrder.All(x => !int.IsNegative(x))
        ? programsExecutionOrder 
        : throw new ArgumentException(null, nameof(programsExecutionOrder));
    
    public Urn PluginUrn { get; } = pluginUrn.IsEmpty ? throw new ArgumentException(null, nameof(pluginUrn)) : pluginUrn;
    /// <summary>
    /// Needs at least one name, and no name may be null, empty or whitespace-only.
    /// </summary>
    public ImmutableArray<string> ProgramNames { get; } = programNames is [_, ..] && programNames.All(x => !string.IsNullOrWhiteSpace(x)) 
        ? programNames 
        : throw new ArgumentException(null, nameof(programNames));
}
