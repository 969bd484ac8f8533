/*
 * Event sent after a rename, carrying the component id, its new name, the new file names and the
 * URN of the plugin that sent it.
 */
using System.Collections.Immutable;
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Events;

public class ComponentNameChangedEvent : Event
{
    public string NewName { get; }

    public ImmutableArray<string> NewFileNames { get; }

    public Guid ComponentUId { get; }

    public Urn SenderPluginUrn { get; }

    /// <summary>
    /// The fileNames parameter is stored as NewFileNames; nothing is validated, so an empty array
    /// is allowed.
    /// </summary>
    public ComponentNameChangedEvent(Guid componentUId, string newName, ImmutableArray<string> fileNames,
        Urn senderPluginUrn)
    {
        NewName = newName;
        ComponentUId = componentUId;
        NewFileNames = fileNames;
        SenderPluginUrn = senderPluginUrn;
    }
}
