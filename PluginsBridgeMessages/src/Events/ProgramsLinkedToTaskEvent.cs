/*
 * Project event reporting that a plugin linked one or more programs to a task. Names and execution
 * orders travel as two separate arrays, each validated on its own during construction; a plugin
 * URN whose IsEmpty is true is rejected.
 */
using System.Collections.Immutable;
using UniformResourceName;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramsLinkedToTaskEvent(
    Guid taskComponentUId,
    ImmutableArray<string> programNames,
    Urn pluginUrn,
    ImmutableArray<int> programExecutionOrders,
    Guid projectUId
)
: ProjectEvent(projectUId)
{
    public Guid TaskComponentUId { get; } = taskComponentUId != Guid.Empty 
        ? taskComponentUId
        : throw new ArgumentException(null, nameof(taskComponentUId));
    
    /// <summary>
    /// Needs at least one element and no blank name: ["Main", " "] throws on its second entry.
    /// </summary>
    public ImmutableArray<string> ProgramNames { get; } = programNames is [_, ..] && programNames.All(x => !string.IsNullOrWhiteSpace(x)) 
        ? programNames 
        : throw new ArgumentException(null, nameof(programNames));
    
    public Urn PluginUrn { get; } = pluginUrn.IsEmpty ? throw new ArgumentException(null, nameof(pluginUrn)) : pluginUrn;

    /// <summary>
    /// The same non-empty rule applies: orders [0, 2] pass and [1, -1] throws.
    /// </summary>
    public ImmutableArray<int> ProgramExecutionOrders { get; } = programExecutionOrders is [_, ..] && programExecutionOrders.All(x => !int.IsNegative(x))
        ? programExecutionOrders 
        : throw new ArgumentException(null, nameof(programExecutionOrders));
}
