/*
 * Nested component node that adds a Name to BuildedNestedComponent. The name comes last in the
 * constructor, after the three arguments forwarded unchanged to the base.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class NamedBuildedNestedComponent : BuildedNestedComponent
{
    public string Name { get; }

    public NamedBuildedNestedComponent(
        string targetComponentId,
        ImmutableArray<BuildedNestedComponent> children,
        ImmutableArray<ChannelProperty> properties,
        string name) 
        : base(targetComponentId, children, properties)
    {
        Name = name;
    }
}
