/*
 * Project event reporting that a component's name and its file name differ, carrying both strings
 * and the component id.
 */
namespace PluginsBridge.Messages.Events;

public sealed class NameMismatchWithFileNameDetectedEvent(Guid componentUId, string componentName, string fileName, Guid projectId) 
: ProjectEvent(projectId)
{
    public Guid ComponentUId { get; } = componentUId;
    public string ComponentName { get; } = componentName;
    public string FileName { get; } = fileName;
}
