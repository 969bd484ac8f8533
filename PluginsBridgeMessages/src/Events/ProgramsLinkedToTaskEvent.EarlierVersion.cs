/*
 * Event reporting that one or more programs were linked to a task, carrying their names, their
 * execution orders and the plugin URN. All inputs are validated before assignment, so every
 * instance has a non-empty task id, at least one order, no negative order, a non-empty URN and at
 * least one name, none of them blank.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramsLinkedToTaskEvent : Event
{
    public Guid TaskComponentUId { get; }
    
    public ImmutableArray<string> ProgramNames { get; }
    
    public ImmutableArray<int> ProgramExecutionOrders { get; }
    
    public Urn PluginUrn { get; }

    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly",
        Justification = "<Ожидание>")]
    public ProgramsLinkedToTaskEvent(
        Guid taskComponentUId, 
        ImmutableArray<string> programNames,
        Urn pluginUrn,
        ImmutableArray<int> programExecutionOrders)
    {
        if (taskComponentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(taskComponentUId));
        }

        // An empty array fails here; without this check, the Any test below would pass on zero
        // elements.
        if (programExecutionOrders.Length < 1)
        {
            throw new ArgumentException(null, nameof(programExecutionOrders));
        }

        // The int.IsNegative method group flags any element below zero; for example, [0, 3] passes
        // while [2, -1] throws.
        if (programExecutionOrders.Any(int.IsNegative))
        {
            throw new ArgumentException(null, nameof(programExecutionOrders));
        }

        if (pluginUrn.IsEmpty)
        {
            throw new ArgumentException(null, nameof(pluginUrn));
        }

        if (programNames.Length < 1)
        {
            throw new ArgumentException(null, nameof(programNames));
        }

        // One null, empty or whitespace name rejects the whole array; for example, ["Main", " "]
        // throws.
        if (programNames.Any(string.IsNullOrWhiteSpace))
        {
            throw new ArgumentException(null, nameof(programNames));
        }

        TaskComponentUId = taskComponentUId;
        ProgramNames = programNames;
        PluginUrn = pluginUrn;
        ProgramExecutionOrders = programExecutionOrders;
    }
}
