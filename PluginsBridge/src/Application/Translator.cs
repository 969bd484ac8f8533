/*
 * Maps the editor plugins' component, build, breakpoint and channel descriptions onto the bus
 * message classes, and the bus's possible breakpoints onto the editor's. The services call these
 * members while building plugin commands or inside the success callbacks they give PluginRequests.
 * A kind or type that a switch does not list throws NotSupportedException. That exception then
 * leaves the service's Handle before any answer is sent. The build and channel conversions recurse
 * through children and sub-channels.
 */
using System.Collections.Immutable;
using FunctionalCollections;
using PluginsBridge.Messages;
using Editor = EditorModule.Messages;
using Serial = PluginsBridge.Messages.ModbusMaster.Serial;
using Tcp = PluginsBridge.Messages.ModbusMaster.Tcp;

namespace PluginsBridge.Application;

/// <summary>Turns what an editor plugin describes into the bus messages' classes, and back.</summary>
internal static class Translator
{
    /// <summary>
    /// Used on every breakpoint of every reply in PollBreakpointsService and
    /// EnableOnlineModeService. The five fields are copied one to one, with line and offset kept as
    /// the plugin gave them.
    /// </summary>
    public static Breakpoint From(Editor.OnlineMode.Breakpoint breakpoint) =>
        new(breakpoint.ComponentUId, breakpoint.FileName, breakpoint.LineNumber, breakpoint.Offset, breakpoint.IsEnabled);

    /// <summary>
    /// Flattens each range into the four numbers the editor's BreakpointRange takes: start line,
    /// start offset, end line, end offset. The ranges keep their order.
    /// </summary>
    public static Editor.OnlineMode.PossibleBreakpoint ToEditor(PossibleBreakpoint breakpoint) =>
        new(breakpoint.ComponentUId, breakpoint.FileName, breakpoint.Ranges.Select(range =>
            new Editor.OnlineMode.BreakpointRange(range.Start.Line, range.Start.Offset, range.End.Line, range.End.Offset)).ToImmutableArray());

    /// <summary>
    /// Pairs the component id with the channel the plugin reports for that component's online
    /// variables.
    /// </summary>
    public static OnlineVariableChannel From(Editor.Replies.VariableChannel channel) => new(channel.ComponentUId, channel.Channel);

    /// <summary>
    /// Picks the bus class by Kind. Only program, function and function block carry the name, and
    /// the cyclic task carries its program links. Every other kind keeps only its unique id. The
    /// Serial and Tcp kinds map to separate classes from ModbusMaster, ModbusSlave and Uart.
    /// </summary>
    public static ProjectComponent From(Editor.Component component) => component.Kind switch
    {
        Editor.ComponentKind.Program => new ProgramComponent(component.UniqueId, component.Name),
        Editor.ComponentKind.Function => new FunctionComponent(component.UniqueId, component.Name),
        Editor.ComponentKind.FunctionBlock => new FunctionBlockComponent(component.UniqueId, component.Name),
        Editor.ComponentKind.CyclicTask => new CyclicTaskComponent(component.UniqueId, component.ProgramLinks.Select(From).ToFList()),
        Editor.ComponentKind.ModbusMaster => new ModbusMasterComponent(component.UniqueId),
        Editor.ComponentKind.ModbusSlave => new ModbusSlaveComponent(component.UniqueId),
        Editor.ComponentKind.ModbusSlaveDevice => new ModbusSlaveDeviceComponent(component.UniqueId),
        Editor.ComponentKind.TcpServer => new TcpServerComponent(component.UniqueId),
        Editor.ComponentKind.Uart => new UartComponent(component.UniqueId),
        Editor.ComponentKind.SerialModbusMaster => new Serial.MasterComponent(component.UniqueId),
        Editor.ComponentKind.SerialModbusSlave => new Serial.SlaveComponent(component.UniqueId),
        Editor.ComponentKind.SerialUart => new Serial.UartComponent(component.UniqueId),
        Editor.ComponentKind.TcpModbusMaster => new Tcp.MasterComponent(component.UniqueId),
        Editor.ComponentKind.TcpModbusSlave => new Tcp.SlaveComponent(component.UniqueId),
        _ => throw new NotSupportedException(component.Kind.ToString())
    };

    /// <summary>
    /// A built program carries its file name and source code. A task carries its channels and
    /// linked programs. A standard component carries its channels and nested children, each
    /// converted by the private overloads below.
    /// </summary>
    public static BuildedProjectComponent From(Editor.BuildedComponent component) => component switch
    {
        Editor.BuildedProgram program => new BuildedProgramComponent(program.UniqueId, program.Name, program.FileName, program.SourceCode),
        Editor.BuildedTask task => new BuildedTaskComponent(task.UniqueId, task.Name, From(task.Channels), task.LinkedPrograms.Select(From).ToImmutableArray()),
        Editor.BuildedStandard standard => new BuildedStandardComponent(standard.UniqueId, standard.Name, From(standard.Channels), standard.Children.Select(From).ToImmutableArray()),
        _ => throw new NotSupportedException(component.GetType().Name)
    };

    /// <summary>The content of every target component of the trees, parents before their children.</summary>
    public static ImmutableArray<string> ConnectionGroups(IEnumerable<TargetComponent> targets) =>
        targets.SelectMany(target => ConnectionGroups(target.Children).Insert(0, target.Content)).ToImmutableArray();

    /// <summary>The name of a component that has one.</summary>
    public static string? Name(ProjectComponent component) => component switch
    {
        ProgramComponent program => program.Name,
        FunctionComponent function => function.Name,
        FunctionBlockComponent functionBlock => functionBlock.Name,
        BuildedProjectComponent builded => builded.Name,
        _ => null
    };

    /// <summary>
    /// Keeps the program's name and the order the plugin gave it.
    /// </summary>
    private static ProgramLink From(Editor.ProgramLink link) => new(link.ProgramName, link.Order);

    /// <summary>
    /// Recurses over the build tree, because each node's children go through this same overload. A
    /// node with a name becomes the named subclass and one without becomes the plain class. An
    /// unnamed node with one named child gives a BuildedNestedComponent holding a
    /// NamedBuildedNestedComponent.
    /// </summary>
    private static BuildedNestedComponent From(Editor.BuildedNode node) => node.Name is null
        ? new BuildedNestedComponent(node.TargetComponentId, node.Children.Select(From).ToImmutableArray(), From(node.Channels))
        : new NamedBuildedNestedComponent(node.TargetComponentId, node.Children.Select(From).ToImmutableArray(), From(node.Channels), node.Name);

    /// <summary>
    /// Converts the settings in order. Value channels' sub-channels come back through here, which
    /// makes the channel conversion recursive.
    /// </summary>
    private static ImmutableArray<BaseChannelProperty> From(ImmutableArray<Editor.ChannelSetting> channels) =>
        channels.Select(From).ToImmutableArray();

    /// <summary>
    /// A value channel keeps its id, value, default and input flag, along with its own converted
    /// sub-channels. A bit channel points into a bitmask channel by bit number and has neither
    /// default nor sub-channels.
    /// </summary>
    private static BaseChannelProperty From(Editor.ChannelSetting channel) => channel switch
    {
        Editor.ValueChannel value => new ChannelProperty
        {
            ChannelId = value.ChannelId,
            Value = value.Value,
            DefaultValue = value.DefaultValue,
            IsSwitchableAsInput = value.IsSwitchableAsInput,
            SubChannels = From(value.SubChannels)
        },
        Editor.BitChannel bit => new BitChannelProperty
        {
            BitmaskChannelId = bit.BitmaskChannelId,
            BitNumber = bit.BitNumber,
            Value = bit.Value,
            IsSwitchableAsInput = bit.IsSwitchableAsInput
        },
        _ => throw new NotSupportedException(channel.GetType().Name)
    };
}
