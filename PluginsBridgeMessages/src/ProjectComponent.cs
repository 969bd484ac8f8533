/*
 * Root of all project components; every kind is identified by a Guid.
 */
namespace PluginsBridge.Messages;

public class ProjectComponent(Guid uniqueId)
{
    public Guid UniqueId { get; } = uniqueId;
}
