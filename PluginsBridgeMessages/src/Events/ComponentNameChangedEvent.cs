/*
 * Project event carrying the renamed component, its previous name, and the URN of the plugin that
 * sent the event.
 */
using UniformResourceName;

namespace PluginsBridge.Messages.Events;

public class ComponentNameChangedEvent(Urn senderPluginUrn, string oldName, ProjectComponent component, Guid projectId) 
: ProjectEvent(projectId)
{
    public string OldName { get; } = oldName;
    public ProjectComponent Component { get; } = component;
    public Urn SenderPluginUrn { get; } = senderPluginUrn;
}
