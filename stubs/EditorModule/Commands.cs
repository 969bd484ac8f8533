/*
 * Stand-in for the EditorModule.Messages library: the commands an editor carries out and the
 * replies it sends back through a command's header.
 */
using System.Collections.Immutable;
using System.Threading.Channels;
using EditorModule.Messages.OnlineMode;
using EditorModule.MessageSystem;

namespace EditorModule.Messages.Commands
{
    /// <summary>Carries no header: the editor answers with a ConnectionSettingsApplied or NotApplied event.</summary>
    public sealed class ApplyConnectionSettingsCommand
    {
        public Guid ConnectionSettingsComponentUId { get; init; }
    }

    public sealed record CreateComponentCommand(ReturnHeader Header, Guid ComponentUId, string Name, string Path, ImmutableArray<string> TargetConnectionGroups)
        : ReturnAddressCommand(Header);

    public sealed record CreateComponentByFileNamesCommand(ReturnHeader Header, Guid ComponentUId, ImmutableArray<string> FileNames) : ReturnAddressCommand(Header);

    public sealed record BuildComponentCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record SaveComponentCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record RenameComponentCommand(ReturnHeader Header, Guid ComponentUId, string NewName) : ReturnAddressCommand(Header);

    public sealed record RemoveComponentCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record OpenComponentFromFileCommand(ReturnHeader Header, Guid ComponentUId, ImmutableArray<string> FileNames, ImmutableArray<string> TargetConnectionGroups)
        : ReturnAddressCommand(Header);

    public sealed record LinkProgramsToTaskCommand(ReturnHeader Header, Guid TaskComponentUId, ImmutableArray<string> ProgramNames, ImmutableArray<int> ProgramsExecutionOrder)
        : ReturnAddressCommand(Header);

    public sealed record UnlinkProgramFromTaskCommand(ReturnHeader Header, Guid TaskComponentUId, string ProgramName, int ProgramExecutionOrder) : ReturnAddressCommand(Header);

    public sealed record AddChildComponentCommand(ReturnHeader Header, Guid ParentComponentUId, Guid ChildComponentUId, string? ChildName) : ReturnAddressCommand(Header);

    public sealed record VerifyComponentCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record ResetCommand(ReturnHeader Header) : ReturnAddressCommand(Header);

    public sealed record LinkToDeviceCommand(ReturnHeader Header, Guid SlaveDeviceComponentUId, Guid ExternalDeviceUId, string TagMap) : ReturnAddressCommand(Header);

    public sealed record SyncComponentNameCommand(ReturnHeader Header, Guid ComponentUId, string NewName) : ReturnAddressCommand(Header);

    public sealed record ChangeFileNameByComponentNameCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record RollbackComponentChangesCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record EnableOnlineModeCommand(ReturnHeader Header, ImmutableArray<PossibleBreakpoint> PossibleBreakpoints, int SessionId)
        : ReturnAddressCommand(Header);

    public sealed record DisableOnlineModeCommand(ReturnHeader Header) : ReturnAddressCommand(Header);

    public sealed record UpdateDebuggerLocationCommand(ReturnHeader Header, Guid ComponentUId, uint StartLine, uint StartOffset, uint EndLine, uint EndOffset)
        : ReturnAddressCommand(Header);

    public sealed record ShowDebuggerLocationCommand(ReturnHeader Header) : ReturnAddressCommand(Header);

    public sealed record RemoveDebuggerMarkerCommand(ReturnHeader Header, Guid ComponentUId) : ReturnAddressCommand(Header);

    public sealed record RequestBreakpointsCommand(ReturnHeader Header) : ReturnAddressCommand(Header);

    public sealed record RemoveAllBreakpointsCommand(ReturnHeader Header) : ReturnAddressCommand(Header);

    public sealed record AddOnlineVariablesCommand(ReturnHeader Header, Guid ComponentUId, ImmutableArray<Guid> VariableIds) : ReturnAddressCommand(Header);

    public sealed record RemoveOnlineVariablesCommand(ReturnHeader Header, Guid ComponentUId, ImmutableArray<Guid> VariableIds) : ReturnAddressCommand(Header);
}

namespace EditorModule.Messages.Replies
{
    /// <summary>The reply to a command that only succeeds or fails; a failed command of any kind answers with this.</summary>
    public record Reply(bool IsFailure = false);

    public sealed record ComponentReply(Component Component, ImmutableArray<string> FileNames, ImmutableArray<string> TargetConnectionGroups) : Reply;

    public sealed record BuildReply(BuildedComponent Component) : Reply;

    public sealed record RenameReply(string Name, ImmutableArray<string> FileNames, bool HasUnsavedChanges) : Reply;

    public sealed record FileNameReply(string FileName) : Reply;

    public sealed record VariableChannel(Guid ComponentUId, Channel<OnlineVariable> Channel);

    public sealed record OnlineModeReply(ImmutableArray<VariableChannel> VariableChannels, ImmutableArray<Guid> ProgramComponentUIds, ImmutableArray<Breakpoint> Breakpoints) : Reply;

    public sealed record BreakpointsReply(ImmutableArray<Breakpoint> Breakpoints) : Reply;
}
