/*
 * Base for built components: adds a Name string to the UniqueId held by ProjectComponent and
 * passes the id up through the base constructor.
 */
namespace PluginsBridge.Messages;

public class BuildedProjectComponent : ProjectComponent
{
    public string Name { get; }

    public BuildedProjectComponent(Guid uniqueId, string name) : base(uniqueId)
    {
        Name = name;
    }
}
