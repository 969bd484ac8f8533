/*
 * Command asking to remove one program link from a task, identified by task id, execution order
 * and program name, with the reply typed as UnlinkProgramFromTaskResult. All checks run before any
 * property is set, so every instance holds a non-empty id, a non-negative order, a non-empty URN
 * and a non-blank name.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using System.Diagnostics.CodeAnalysis;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public sealed class UnlinkProgramFromTaskCommand : Command<ReturnAddressHeader<UnlinkProgramFromTaskResult>>
{
    public Guid TaskComponentUId { get; }
    
    public int ProgramExecutionOrder { get; }
    
    public Urn PluginUrn { get; }
    
    public string ProgramName { get; }

    /// <summary>
    /// Each failed check throws ArgumentException with a null message and only the parameter name
    /// set; the checks run in order, so the first bad argument is the one reported.
    /// </summary>
    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "<Ожидание>")]
    public UnlinkProgramFromTaskCommand(
        ReturnAddressHeader<UnlinkProgramFromTaskResult> header,
        Guid taskComponentUId,
        int programExecutionOrder,
        Urn pluginUrn, 
        string programName) : base(header)
    {
        if (taskComponentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(taskComponentUId));
        }

        // Zero is accepted; only values below zero, such as -1, are rejected.
        if (int.IsNegative(programExecutionOrder))
        {
            throw new ArgumentException(null, nameof(programExecutionOrder));
        }

        if (pluginUrn.IsEmpty)
        {
            throw new ArgumentException(null, nameof(pluginUrn));
        }

        // Rejects null, empty and whitespace-only names such as "  ".
        if (string.IsNullOrWhiteSpace(programName))
        {
            throw new ArgumentException(null, nameof(programName));
        }

        TaskComponentUId = taskComponentUId;
        PluginUrn = pluginUrn;
        ProgramName = programName;
        ProgramExecutionOrder = programExecutionOrder;
    }
}
