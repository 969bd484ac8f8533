/*
 * ProjectComponent subtype that adds a Name string, stored unchecked.
 */
namespace PluginsBridge.Messages;

public class ProgramComponent: ProjectComponent
{
    public string Name { get; }
    
    public ProgramComponent(Guid uniqueId, string name) : base(uniqueId)
    {
        Name = name;
    }
}
