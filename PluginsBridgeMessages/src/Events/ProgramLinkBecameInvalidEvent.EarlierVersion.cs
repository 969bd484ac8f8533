/*
 * Event reporting that a task's program link became invalid, with the link's execution order and
 * program name, an error title and message, and an image as bytes. The constructor checks the task
 * id, order, name and image, and throws before assigning anything.
 */
using MessageBus;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramLinkBecameInvalidEvent: Event
{
    public Guid TaskComponentUId { get; }

    public int ProgramExecutionOrder { get; }

    public string ProgramName { get; }

    public string ErrorTitle { get; }

    public string ErrorMessage { get; }

    public ImmutableArray<byte> Image { get; }

    /// <summary>
    /// Each check throws ArgumentException with a null message and only the parameter name;
    /// errorTitle and errorMessage are not checked, so they may be empty or null.
    /// </summary>
    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public ProgramLinkBecameInvalidEvent(
        Guid taskComponentUId,
        int programExecutionOrder,
        string programName,
        string errorTitle,
        string errorMessage,
        ImmutableArray<byte> image)
    {
        if (taskComponentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(taskComponentUId));
        }

        // Zero passes; any value below zero is rejected.
        if (int.IsNegative(programExecutionOrder))
        {
            throw new ArgumentException(null, nameof(programExecutionOrder));
        }

        if (string.IsNullOrWhiteSpace(programName))
        {
            throw new ArgumentException(null, nameof(programName));
        }

        // At least one byte is required; an empty image array throws.
        if (image.IsEmpty)
        {
            throw new ArgumentException(null, nameof(image));
        }

        TaskComponentUId = taskComponentUId;
        ProgramExecutionOrder = programExecutionOrder;
        ErrorMessage = errorMessage;
        Image = image;
        ErrorTitle = errorTitle;
        ProgramName = programName;
    }
}
