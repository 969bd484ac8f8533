/*
 * Abstract base that gives every project event its project id.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events;

public abstract class ProjectEvent(Guid projectId) : Event
{
    public Guid ProjectUId { get; } = projectId;
}
