/*
 * Asks the task's plugin to link the named programs to the task with their execution orders. On
 * success it answers with the same task id, names and orders.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface ILinkProgramsToTaskService
{
    Task Handle(LinkProgramsToTaskCommand command);
}

/// <summary>Has the plugin link the programs to the task in their execution orders.</summary>
internal sealed class LinkProgramsToTaskService(PluginRequests plugins) : ILinkProgramsToTaskService
{
    /// <summary>
    /// The success result echoes the command's values rather than anything from the reply. It
    /// states what was asked for once the plugin has confirmed it.
    /// </summary>
    public Task Handle(LinkProgramsToTaskCommand command) =>
        plugins.Ask<Reply, LinkProgramsToTaskResult>(command.Header, command.PluginUrn,
            header => new Editor.LinkProgramsToTaskCommand(header, command.TaskComponentUId, command.ProgramNames, command.ProgramsExecutionOrder),
            _ => LinkProgramsToTaskResult.AsSuccess(command.TaskComponentUId, command.ProgramNames, command.ProgramsExecutionOrder),
            LinkProgramsToTaskResult.AsFailure);
}
