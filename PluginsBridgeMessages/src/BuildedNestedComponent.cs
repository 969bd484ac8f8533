/*
 * Recursive node of a build result tree: each node holds a target component id, its channel
 * properties and child nodes of the same type.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class BuildedNestedComponent(
    string targetComponentId,
    ImmutableArray<BuildedNestedComponent> children,
    ImmutableArray<BaseChannelProperty> properties
)
{
    public string TargetComponentId { get; } = targetComponentId;
    public ImmutableArray<BuildedNestedComponent> Children { get; } = children;
    public ImmutableArray<BaseChannelProperty> Properties { get; } = properties;
}
