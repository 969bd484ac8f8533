/*
 * Project event reporting that a task's link to a program failed, with an error title, an error
 * message and image bytes. Property initializers validate the arguments in declaration order, so
 * the first bad argument throws an ArgumentException naming its parameter.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages.Events;

public sealed class ProgramLinkBecameInvalidEvent(
    Guid taskComponentUId,
    int programExecutionOrder,
    string programName,
    string errorTitle,
    string errorMessage,
    ImmutableArray<byte> image,
    Guid projectId)
: ProjectEvent(projectId)
{
    public Guid TaskComponentUId { get; } = taskComponentUId != Guid.Empty
        ? taskComponentUId
        : throw new ArgumentException(null, nameof(taskComponentUId));
    
    /// <summary>
    /// Zero is allowed: order 0 passes and order -1 throws.
    /// </summary>
    public int ProgramExecutionOrder { get; } = int.IsNegative(programExecutionOrder) 
        ? throw new ArgumentException(null, nameof(programExecutionOrder))
        : programExecutionOrder;

    public string ProgramName { get; } = string.IsNullOrWhiteSpace(programName) 
        ? throw new ArgumentException(null, nameof(programName))
        : programName;

    /// <summary>
    /// Title and message are kept as given, with no check.
    /// </summary>
    public string ErrorTitle { get; } = errorTitle;
    
    public string ErrorMessage { get; } = errorMessage;
    
    /// <summary>
    /// Rejects a zero-length array; any non-empty image passes.
    /// </summary>
    public ImmutableArray<byte> Image { get; } = image is [] 
        ? throw new ArgumentException(null, nameof(image)) 
        : image;
}
