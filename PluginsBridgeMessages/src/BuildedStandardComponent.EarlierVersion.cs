/*
 * Built component that carries properties taken from channels and a tree of nested children, on
 * top of the id and name from BuildedProjectComponent. Each child is a BuildedNestedComponent that
 * can nest further, so a whole hierarchy travels in one object.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class BuildedStandardComponent : BuildedProjectComponent
{
    /// <summary>
    /// Свойства полученные из каналов
    /// </summary>
    public ImmutableArray<ChannelProperty> Properties { get; }
    
    public ImmutableArray<BuildedNestedComponent> Children { get; }
    
    /// <summary>
    /// The constructor takes properties before children, the reverse of BuildedNestedComponent's
    /// constructor, so positional calls cannot be copied between the two.
    /// </summary>
    public BuildedStandardComponent(
        Guid uniqueId, 
        string name, 
        ImmutableArray<ChannelProperty> properties,
        ImmutableArray<BuildedNestedComponent> children) : base(uniqueId, name)
    {
        Properties = properties;
        Children = children;
    }
}
