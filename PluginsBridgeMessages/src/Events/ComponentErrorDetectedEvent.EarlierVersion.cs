/*
 * Event reporting that an error was found in a component. The constructor rejects Guid.Empty with
 * an ArgumentException that carries only the parameter name, so every instance holds a non-empty
 * id.
 */
using MessageBus;
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages.Events;

public sealed class ComponentErrorDetectedEvent: Event
{
    public Guid ComponentUId { get; }

    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public ComponentErrorDetectedEvent(Guid componentUId)
    {
        if (componentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(componentUId));
        }

        ComponentUId = componentUId;
    }
}
