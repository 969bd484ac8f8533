/*
 * Nested build node that also carries a name. It can sit in any Children array typed as the base
 * node.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class NamedBuildedNestedComponent(
    string targetComponentId, 
    ImmutableArray<BuildedNestedComponent> children,
    ImmutableArray<BaseChannelProperty> properties,
    string name) 
: BuildedNestedComponent(targetComponentId, children, properties)
{
    public string Name { get; } = name;
}
