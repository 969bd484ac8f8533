/*
 * What the host and the bridge tell the PluginEventHandler: the project the plugins' events
 * belong to, and pausing or resuming their flow.
 */
using FunctionalProgramming;

namespace PluginsBridge.Application.Messages;

public interface IPluginEventHandlerMessage;

public sealed record ChangeProjectId(Guid NewProjectId) : IPluginEventHandlerMessage;

/// <summary>Stops the flow of the plugins' events; OnExecuted runs once it has stopped.</summary>
public sealed record Pause(Option<Func<Task>> OnExecuted) : IPluginEventHandlerMessage;

public sealed record Resume : IPluginEventHandlerMessage;
