/*
 * Reply that carries the id of a created component or a failure flag. It is built only through the
 * AsSuccess and AsFailure factories.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public sealed class CreateComponentByFileNamesResult: Message
{
    public Guid ComponentUId { get; }
    
    /// <summary>
    /// The constructor is private, so this init setter can be used only inside the class, as
    /// AsFailure does; AsSuccess leaves it false.
    /// </summary>
    public bool IsFailure { get; init; }

    private CreateComponentByFileNamesResult(Guid? componentUId = default)
    {
        // A missing id becomes Guid.Empty, so a failure reply reports Guid.Empty together with
        // IsFailure true.
        ComponentUId = componentUId ?? Guid.Empty;
    }

    public static CreateComponentByFileNamesResult AsSuccess(Guid componentUId)
    {
        return new CreateComponentByFileNamesResult(componentUId);
    }
    
    public static CreateComponentByFileNamesResult AsFailure()
    {
        return new CreateComponentByFileNamesResult {IsFailure = true};
    }
}
