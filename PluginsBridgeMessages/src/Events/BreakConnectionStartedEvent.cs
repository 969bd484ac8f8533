/*
 * Project event carrying only the project id and no further data.
 */
namespace PluginsBridge.Messages.Events;

public sealed class BreakConnectionStartedEvent(Guid projectId) : ProjectEvent(projectId);
