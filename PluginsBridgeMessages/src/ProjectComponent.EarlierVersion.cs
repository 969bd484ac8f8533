/*
 * Root type for project components, holding only the Guid UniqueId that every shown subtype passes
 * up through its constructor.
 */
namespace PluginsBridge.Messages;

public class ProjectComponent
{
    public Guid UniqueId { get; }

    public ProjectComponent(Guid uniqueId)
    {
        UniqueId = uniqueId;
    }
}
