/*
 * Build result for a named component: a flat array of channel properties plus a tree of nested
 * components, where each child holds its own properties and children.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class BuildedStandardComponent(
    Guid uniqueId, 
    string name,
    ImmutableArray<BaseChannelProperty> properties,
    ImmutableArray<BuildedNestedComponent> children) 
: BuildedProjectComponent(uniqueId, name)
{
    public ImmutableArray<BaseChannelProperty> Properties { get; } = properties;
    public ImmutableArray<BuildedNestedComponent> Children { get; } = children;
}
