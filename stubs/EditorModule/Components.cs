/*
 * Stand-in for the EditorModule.Messages library: how an editor describes a component and what
 * it builds from one.
 */
using System.Collections.Immutable;

namespace EditorModule.Messages;

public enum ComponentKind
{
    Program,
    Function,
    FunctionBlock,
    CyclicTask,
    ModbusMaster,
    ModbusSlave,
    ModbusSlaveDevice,
    TcpServer,
    Uart,
    SerialModbusMaster,
    SerialModbusSlave,
    SerialUart,
    TcpModbusMaster,
    TcpModbusSlave
}

public sealed record ProgramLink(string ProgramName, int Order);

/// <summary>A component as an editor holds it; only a cyclic task has program links.</summary>
public sealed record Component(Guid UniqueId, ComponentKind Kind, string Name, ImmutableArray<ProgramLink> ProgramLinks);

public abstract record ChannelSetting(string? Value, bool? IsSwitchableAsInput);

public sealed record ValueChannel(int ChannelId, string? Value, string? DefaultValue, bool? IsSwitchableAsInput, ImmutableArray<ChannelSetting> SubChannels)
    : ChannelSetting(Value, IsSwitchableAsInput);

public sealed record BitChannel(int BitmaskChannelId, int BitNumber, string? Value, bool? IsSwitchableAsInput)
    : ChannelSetting(Value, IsSwitchableAsInput);

/// <summary>A node of a built component's tree; a named node is a component of its own.</summary>
public sealed record BuildedNode(string TargetComponentId, string? Name, ImmutableArray<ChannelSetting> Channels, ImmutableArray<BuildedNode> Children);

public abstract record BuildedComponent(Guid UniqueId, string Name);

public sealed record BuildedProgram(Guid UniqueId, string Name, string FileName, string SourceCode) : BuildedComponent(UniqueId, Name);

public sealed record BuildedTask(Guid UniqueId, string Name, ImmutableArray<ChannelSetting> Channels, ImmutableArray<ProgramLink> LinkedPrograms)
    : BuildedComponent(UniqueId, Name);

public sealed record BuildedStandard(Guid UniqueId, string Name, ImmutableArray<ChannelSetting> Channels, ImmutableArray<BuildedNode> Children)
    : BuildedComponent(UniqueId, Name);
