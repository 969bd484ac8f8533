/*
 * Non-sealed ProjectComponent subtype with no members of its own; only its type distinguishes it.
 */
namespace PluginsBridge.Messages;

public class UartComponent: ProjectComponent
{
    public UartComponent(Guid uniqueId) : base(uniqueId)
    {
    }
}
