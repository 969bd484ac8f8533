/*
 * Event reporting that a program linked to a task moved from OldOrder to NewOrder.
 */
using MessageBus;
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramLinkOrderChangedEvent: Event
{
    public Guid TaskComponentUId { get; }

    public string ProgramName { get; }

    public int OldOrder { get; }

    public int NewOrder { get; }

    /// <summary>
    /// Validates the id, then the name, then both orders; each failure throws ArgumentException
    /// carrying only the parameter name.
    /// </summary>
    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public ProgramLinkOrderChangedEvent(Guid taskComponentUId, string programName, int oldOrder, int newOrder)
    {
        if (taskComponentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(taskComponentUId));
        }

        if (string.IsNullOrWhiteSpace(programName))
        {
            throw new ArgumentException(null, nameof(programName));
        }

        // Both orders must be zero or greater, but they are never compared, so equal values such
        // as 2 and 2 are accepted.
        if (int.IsNegative(oldOrder))
        {
            throw new ArgumentException(null, nameof(oldOrder));
        }

        if (int.IsNegative(newOrder))
        {
            throw new ArgumentException(null, nameof(newOrder));
        }

        TaskComponentUId = taskComponentUId;
        ProgramName = programName;
        OldOrder = oldOrder;
        NewOrder = newOrder;
    }
}
