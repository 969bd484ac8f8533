/*
 * Asks the task's plugin to unlink one program at its execution order from the task. On success it
 * answers with the same task id, program name and order.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IUnlinkProgramFromTaskService
{
    Task Handle(UnlinkProgramFromTaskCommand command);
}

/// <summary>Has the plugin unlink the program from the task.</summary>
internal sealed class UnlinkProgramFromTaskService(PluginRequests plugins) : IUnlinkProgramFromTaskService
{
    /// <summary>
    /// The values in the success result are echoed from the command. The reply only decides between
    /// success and failure.
    /// </summary>
    public Task Handle(UnlinkProgramFromTaskCommand command) =>
        plugins.Ask<Reply, UnlinkProgramFromTaskResult>(command.Header, command.PluginUrn,
            header => new Editor.UnlinkProgramFromTaskCommand(header, command.TaskComponentUId, command.ProgramName, command.ProgramExecutionOrder),
            _ => UnlinkProgramFromTaskResult.AsSuccess(command.TaskComponentUId, command.ProgramName, command.ProgramExecutionOrder),
            UnlinkProgramFromTaskResult.AsFailure);
}
