/*
 * Non-sealed ProjectComponent subtype with no members of its own; only its type distinguishes it.
 */
namespace PluginsBridge.Messages;

public class TcpServerComponent: ProjectComponent
{
    public TcpServerComponent(Guid uniqueId) : base(uniqueId)
    {
    }
}
