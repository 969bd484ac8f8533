/*
 * Command naming a component and its plugin URN for discarding changes. It uses the non-generic
 * Command, so no reply header is attached.
 */
using MessageBus;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class RollbackComponentChangesCommand: Command
{
    public Guid ComponentUid { get; }
    
    public Urn PluginUrn { get; }
    
    public RollbackComponentChangesCommand(Guid componentUid, Urn pluginUrn)
    {
        ComponentUid = componentUid;
        PluginUrn = pluginUrn;
    }
}
