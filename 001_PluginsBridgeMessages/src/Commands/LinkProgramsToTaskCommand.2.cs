using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

public class LinkProgramsToTaskCommand : Command<ReturnAddressHeader<LinkProgramsToTaskResult>>
{
    public Guid TaskComponentUId { get; }
    
    public ImmutableArray<int> ProgramsExecutionOrder { get; }

    public Urn PluginUrn { get; }
    
    public ImmutableArray<string> ProgramNames { get; }

    [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly",
        Justification = "<Ожидание>")]
    public LinkProgramsToTaskCommand(
        ReturnAddressHeader<LinkProgramsToTaskResult> header,
        Guid taskComponentUId,
        ImmutableArray<int> programsExecutionOrder,
        Urn pluginUrn, 
        ImmutableArray<string> programNames) : base(header)
    {
        if (taskComponentUId == Guid.Empty)
        {
            throw new ArgumentException(null, nameof(taskComponentUId));
        }

        if (programsExecutionOrder.Length < 1)
        {
            throw new ArgumentException(null, nameof(programsExecutionOrder));
        }

        if (programsExecutionOrder.Any(int.IsNegative))
        {
            throw new ArgumentException(null, nameof(programsExecutionOrder));
        }

        if (pluginUrn.IsEmpty)
        {
            throw new ArgumentException(null, nameof(pluginUrn));
        }

        if (programNames.Length < 1)
        {
            throw new ArgumentException(null, nameof(programNames));
        }

        if (programNames.Any(string.IsNullOrWhiteSpace))
        {
            throw new ArgumentException(null, nameof(programNames));
        }

        TaskComponentUId = taskComponentUId;
        PluginUrn = pluginUrn;
        ProgramNames = programNames;
        ProgramsExecutionOrder = programsExecutionOrder;
    }
}
