/*
 * Forwards an add-child request to the plugin that owns the parent. The child is named by its
 * unique id and, when it has one, by its name.
 */
using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IAddChildComponentToParentService
{
    Task Handle(AddChildComponentCommand command);
}

/// <summary>Has the parent's plugin add the child component under the parent.</summary>
internal sealed class AddChildComponentToParentService(PluginRequests plugins) : IAddChildComponentToParentService
{
    /// <summary>
    /// Translator.Name gives null for kinds with no name, and that null goes to the plugin
    /// unchanged. Any Reply without IsFailure counts as success.
    /// </summary>
    public Task Handle(AddChildComponentCommand command) =>
        plugins.Ask<Reply, AddChildComponentResult>(command.Header, command.ParentPluginUrn,
            header => new Editor.AddChildComponentCommand(header, command.ParentComponentUId, command.ChildComponent.UniqueId, Translator.Name(command.ChildComponent)),
            _ => AddChildComponentResult.AsSuccess(),
            AddChildComponentResult.AsFailure);
}
