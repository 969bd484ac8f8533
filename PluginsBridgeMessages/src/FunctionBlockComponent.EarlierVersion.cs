/*
 * Sealed ProjectComponent subtype with no members beyond the inherited UniqueId, so only its type
 * distinguishes it.
 */
namespace PluginsBridge.Messages;

public sealed class FunctionBlockComponent : ProjectComponent
{
    public FunctionBlockComponent(Guid uniqueId) : base(uniqueId)
    {
    }
}
