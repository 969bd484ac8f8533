using EditorModule.Messages.Replies;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using Editor = EditorModule.Messages.Commands;

namespace PluginsBridge.Application;

internal interface IImportTagsService
{
    Task Handle(LinkToDeviceCommand command);
}

/// <summary>Has the plugin import the tag map that links the slave device component to the device.</summary>
internal sealed class ImportTagsService(PluginRequests plugins) : IImportTagsService
{
    public Task Handle(LinkToDeviceCommand command) =>
        plugins.Ask<Reply, LinkToDeviceResult>(command.Header, command.PluginUrn,
            header => new Editor.LinkToDeviceCommand(header, command.SlaveDeviceComponentUId, command.ExternalDeviceUId, command.TagMap),
            _ => LinkToDeviceResult.AsSuccess(),
            LinkToDeviceResult.AsFailure);
}
