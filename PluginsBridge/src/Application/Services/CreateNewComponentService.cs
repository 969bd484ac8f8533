/*
 * Creates a component in one plugin in one of two ways: a new one with a name, a path and target
 * connection groups, or one from files the plugin already has. Each way asks that plugin and
 * answers the bus command.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface ICreateNewComponentService
{
    Task Handle(CreateComponentCommand command);
    Task Handle(CreateComponentByFileNamesCommand command);
}

/// <summary>Has the plugin create a component, new or from files it already has.</summary>
internal sealed class CreateNewComponentService(PluginRequests plugins) : ICreateNewComponentService
{
    /// <summary>
    /// Translator.ConnectionGroups flattens the target trees, parents first, before sending.
    /// Success carries the translated component and the reply's file names and connection groups.
    /// Failure still names the command's component id.
    /// </summary>
    public Task Handle(CreateComponentCommand command) =>
        plugins.Ask<ComponentReply, CreateComponentResult>(command.Header, command.PluginUrn,
            header => new Editor.CreateComponentCommand(header, command.ComponentUId, command.ComponentName, command.ComponentPath,
                Translator.ConnectionGroups(command.TargetComponents)),
            reply => CreateComponentResult.AsSuccess(Translator.From(reply.Component), reply.FileNames, reply.TargetConnectionGroups),
            () => CreateComponentResult.AsFailure(command.ComponentUId));

    /// <summary>
    /// Any successful Reply is enough here, and the result repeats the command's component id.
    /// </summary>
    public Task Handle(CreateComponentByFileNamesCommand command) =>
        plugins.Ask<Reply, CreateComponentByFileNamesResult>(command.Header, command.PluginUrn,
            header => new Editor.CreateComponentByFileNamesCommand(header, command.ComponentUId, command.FileNames),
            _ => CreateComponentByFileNamesResult.AsSuccess(command.ComponentUId),
            CreateComponentByFileNamesResult.AsFailure);
}
