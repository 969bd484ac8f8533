using MessageBus;
using System;
using System.Collections.Immutable;

namespace PluginsBridge.Messages.CommandResults
{
    public sealed partial class LinkProgramsToTaskResult : Message
    {
        public Guid TaskComponentUId { get; }
        public ImmutableArray<int> ProgramsExecutionOrder { get; }
        public ImmutableArray<string> ProgramNames { get; }
        public bool IsFailure { get; }

        public static LinkProgramsToTaskResult AsSuccess(Guid taskComponentUId, ImmutableArray<string> programNames, ImmutableArray<int> programsExecutionOrder)
            => new LinkProgramsToTaskResult( false, taskComponentUId, programNames, programsExecutionOrder );

        public static LinkProgramsToTaskResult AsFailure()
            => new LinkProgramsToTaskResult( true );
    }
}
