/*
 * Project event saying a task's link to a program is valid, carrying its order and image bytes.
 * The initializers check the task id, then the name, then the order, then the image; this differs
 * from the constructor's parameter order, and each failure throws ArgumentException.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramLinkBecomeValidEvent(
    Guid taskComponentUId,
    int order,
    string programName,
    ImmutableArray<byte> image,
    Guid projectId
) : ProjectEvent(projectId)
{
    public Guid TaskComponentUId { get; } = taskComponentUId != Guid.Empty
        ? taskComponentUId
        : throw new ArgumentException(null, nameof(taskComponentUId));
    
    public string ProgramName { get; } = string.IsNullOrWhiteSpace(programName) 
        ? throw new ArgumentException(null, nameof(programName))
        : programName;
    
    /// <summary>
    /// Same rule as in the invalid-link event: 0 passes and negative values throw.
    /// </summary>
    public int Order { get; } = int.IsNegative(order) 
        ? throw new ArgumentException(null, nameof(order))
        : order;

    public ImmutableArray<byte> Image { get; } = image is [] 
        ? throw new ArgumentException(null, nameof(image))
        : image;
}
