/*
 * Sealed built task component holding channel properties and the programs linked to it, each
 * ProgramLink pairing a program name with an order.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public sealed class BuildedTaskComponent : BuildedProjectComponent
{
    public ImmutableArray<ProgramLink> LinkedPrograms { get; }
    
    public ImmutableArray<ChannelProperty> Properties { get; }
    
    /// <summary>
    /// Takes properties before linkedPrograms, the opposite of the property declaration order; both
    /// are stored unchecked.
    /// </summary>
    public BuildedTaskComponent(
        Guid uniqueId, 
        string name, 
        ImmutableArray<ChannelProperty> properties,
        ImmutableArray<ProgramLink> linkedPrograms) : base(uniqueId, name)
    {
        LinkedPrograms = linkedPrograms;
        Properties = properties;
    }
}
