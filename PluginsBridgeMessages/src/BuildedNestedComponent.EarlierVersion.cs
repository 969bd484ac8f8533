/*
 * Immutable tree node for a built component: a target identifier string, child nodes of the same
 * type, and properties taken from channels. Because each child can hold its own children, a tree
 * of any depth fits in one object. The constructor stores both arrays as passed and checks
 * nothing.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages;

[SuppressMessage("Maintainability", "CA1510:Use ArgumentNullException throw helper", Justification = "Not supported on .NET 8")]
public class BuildedNestedComponent
{
    public string TargetComponentId { get; }
    
    /// <summary>
    /// Recursive: each element is itself a BuildedNestedComponent, so an empty array makes this
    /// node a leaf.
    /// </summary>
    public ImmutableArray<BuildedNestedComponent> Children { get; }

    /// <summary>
    /// Свойства полученные из каналов
    /// </summary>
    public ImmutableArray<ChannelProperty> Properties { get; }

    public BuildedNestedComponent(
        string targetComponentId,
        ImmutableArray<BuildedNestedComponent> children, 
        ImmutableArray<ChannelProperty> properties)
    {
        TargetComponentId = targetComponentId;
        Children = children;
        Properties = properties;
    }
}
