/*
 * Build result for a task: its channel properties plus its program links, each pairing a program
 * name with an order number. The class is sealed, so nothing derives from it.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public sealed class BuildedTaskComponent(
    Guid uniqueId,
    string name,
    ImmutableArray<BaseChannelProperty> properties,
    ImmutableArray<ProgramLink> linkedPrograms)
: BuildedProjectComponent(uniqueId, name)
{
    public ImmutableArray<ProgramLink> LinkedPrograms { get; } = linkedPrograms;
    public ImmutableArray<BaseChannelProperty> Properties { get; } = properties;
}
