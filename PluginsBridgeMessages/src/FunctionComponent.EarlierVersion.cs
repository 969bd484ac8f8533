/*
 * Sealed ProjectComponent subtype with no members beyond the inherited UniqueId, so only its type
 * distinguishes it.
 */
namespace PluginsBridge.Messages;

public sealed class FunctionComponent : ProjectComponent
{
    public FunctionComponent(Guid uniqueId) : base(uniqueId)
    {
    }
}
