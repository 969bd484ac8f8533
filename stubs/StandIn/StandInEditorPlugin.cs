/*
 * Stand-in for the IDE's editor plugins: one editor per Urn it is given, each making components
 * of its one kind. It keeps them in memory, writes and reads their real files, answers every
 * editor command from that state (a known id succeeds with its data, an unknown one fails) and
 * raises through IEventHandler what an editor raises after such a change. ToggleBreakpoint is what
 * a user does in the editor itself.
 */
using System.Collections.Immutable;
using System.Threading.Channels;
using EditorModule.Messages;
using EditorModule.Messages.Commands;
using EditorModule.Messages.Events;
using EditorModule.Messages.Events.OnlineMode;
using EditorModule.Messages.OnlineMode;
using EditorModule.Messages.Replies;
using EditorModule.MessageSystem;
using UniformResourceName;

namespace EditorModule.StandIn;

/// <summary>The device that an applied connection settings component points at.</summary>
public sealed record DeviceConnection(string Login, string Password, string IpAddress, string Port);

/// <summary>
/// StandInEditorPlugin makes one Editor per given Urn and kind; each keeps its components in
/// memory, and in _saved the state last opened, created or saved, which rollback restores.
/// SendMessage handles a message under one lock, collecting the events it raises, then sends those
/// events and after them the reply to a ReturnAddressCommand's return channel. Commands that change
/// a component the editor does not hold, or that hit an IOException, reply Failed. Online mode
/// opens an unbounded channel per program; disabling it or Reset completes them. ToggleBreakpoint
/// adds or removes the breakpoint on a component's line and raises the matching event.
/// </summary>
public sealed class StandInEditorPlugin(IEventHandler events, DeviceConnection connection, params (Urn Urn, ComponentKind Kind)[] editors)
    : PluginCompositionRoot
{
    private readonly Editor[] _editors = editors.Select(editor => new Editor(editor.Urn, editor.Kind, events, connection)).ToArray();

    public override IEnumerable<IMessageConsumer> GetMessageConsumersV2() => _editors;

    /// <summary>Sets a breakpoint on the line of the component's file, or takes away the one there.</summary>
    public Task ToggleBreakpoint(Guid componentUId, uint lineNumber, uint offset) =>
        _editors.Single(editor => editor.Holds(componentUId)).ToggleBreakpoint(componentUId, lineNumber, offset);
}

internal sealed class Editor(Urn pluginUrn, ComponentKind kind, IEventHandler events, DeviceConnection connection) : IMessageConsumer
{
    private const string Extension = ".st";
    private static readonly Reply Failed = new(true);
    private static readonly Reply Done = new();

    private readonly object _lock = new();
    private readonly Dictionary<Guid, Item> _components = new();
    private readonly Dictionary<Guid, Item> _saved = new();
    private readonly List<Breakpoint> _breakpoints = new();
    private readonly List<Channel<OnlineVariable>> _onlineChannels = new();
    private Guid? _debuggerLocation;

    public Urn PluginUrn => pluginUrn;

    public bool Holds(Guid componentUId)
    {
        lock (_lock)
            return _components.ContainsKey(componentUId);
    }

    public async Task SendMessage(object message)
    {
        var raised = new List<Event>();
        Reply reply;
        lock (_lock)
        {
            try
            {
                reply = message switch
                {
                    ApplyConnectionSettingsCommand apply => Apply(apply, raised),
                    ReturnAddressCommand command => Carry(command, raised),
                    _ => Done // the IDE's events and the other editors' change nothing here
                };
            }
            catch (IOException)
            {
                reply = Failed;
            }
        }
        foreach (var @event in raised)
            await events.Send(@event);
        if (message is ReturnAddressCommand answered)
            await answered.Header.ReturnChannel.Send(reply);
    }

    public async Task ToggleBreakpoint(Guid componentUId, uint lineNumber, uint offset)
    {
        Event raised;
        lock (_lock)
        {
            var fileName = _components[componentUId].FileNames.FirstOrDefault() ?? string.Empty;
            var existing = _breakpoints.Find(b => b.ComponentUId == componentUId && b.LineNumber == lineNumber);
            if (existing is null)
            {
                var added = new Breakpoint(componentUId, fileName, lineNumber, offset, true);
                _breakpoints.Add(added);
                raised = new EnabledBreakpointsAddedEvent { SenderPluginUrn = pluginUrn, Breakpoints = [added] };
            }
            else
            {
                _breakpoints.Remove(existing);
                raised = new EnabledBreakpointsRemovedEvent { SenderPluginUrn = pluginUrn, Breakpoints = [existing] };
            }
        }
        await events.Send(raised);
    }

    private Reply Apply(ApplyConnectionSettingsCommand apply, List<Event> raised)
    {
        raised.Add(_components.ContainsKey(apply.ConnectionSettingsComponentUId)
            ? new ConnectionSettingsAppliedEvent
            {
                SenderPluginUrn = pluginUrn,
                ConnectionSettingsComponentUId = apply.ConnectionSettingsComponentUId,
                Login = connection.Login,
                Password = connection.Password,
                IpAddress = connection.IpAddress,
                Port = connection.Port
            }
            : new ConnectionSettingsNotAppliedEvent { SenderPluginUrn = pluginUrn, ConnectionSettingsComponentUId = apply.ConnectionSettingsComponentUId });
        return Done;
    }

    private Reply Carry(ReturnAddressCommand command, List<Event> raised) => command switch
    {
        CreateComponentCommand create => Create(create),
        CreateComponentByFileNamesCommand byFiles => Open(byFiles.ComponentUId, byFiles.FileNames, [], replace: false) is null ? Failed : Done,
        OpenComponentFromFileCommand open => Open(open.ComponentUId, open.FileNames, open.TargetConnectionGroups, replace: true) is { } opened
            ? Reply(opened) : Failed,
        BuildComponentCommand build => Change(build.ComponentUId, item => new BuildReply(Build(item))),
        SaveComponentCommand save => Change(save.ComponentUId, item => Save(item)),
        RenameComponentCommand rename => Change(rename.ComponentUId, item => Rename(item, rename.NewName, raised)),
        SyncComponentNameCommand sync => Change(sync.ComponentUId, item => Put(item with { Name = sync.NewName, HasUnsavedChanges = true }, Done)),
        ChangeFileNameByComponentNameCommand change => Change(change.ComponentUId, ChangeFileName),
        RollbackComponentChangesCommand rollback => Change(rollback.ComponentUId, item => Reply(_components[item.Id] = _saved[item.Id])),
        RemoveComponentCommand remove => Change(remove.ComponentUId, item => Remove(item, raised)),
        VerifyComponentCommand verify => Change(verify.ComponentUId, _ => Done),
        LinkProgramsToTaskCommand link => Change(link.TaskComponentUId, item => Link(item, link, raised)),
        UnlinkProgramFromTaskCommand unlink => Change(unlink.TaskComponentUId, item => Unlink(item, unlink, raised)),
        AddChildComponentCommand add => Change(add.ParentComponentUId, item =>
            Put(item with { Children = item.Children.Add((add.ChildComponentUId, add.ChildName)), HasUnsavedChanges = true }, Done)),
        LinkToDeviceCommand device => Change(device.SlaveDeviceComponentUId, item =>
            Put(item with { Device = (device.ExternalDeviceUId, device.TagMap), HasUnsavedChanges = true }, Done)),
        AddOnlineVariablesCommand add => Change(add.ComponentUId, item =>
            OnlineVariables(item with { OnlineVariables = item.OnlineVariables.Union(add.VariableIds) }, raised)),
        RemoveOnlineVariablesCommand remove => Change(remove.ComponentUId, item =>
            OnlineVariables(item with { OnlineVariables = item.OnlineVariables.Except(remove.VariableIds) }, raised)),
        UpdateDebuggerLocationCommand update => Change(update.ComponentUId, item => DebuggerLocation(item.Id)),
        ShowDebuggerLocationCommand => _debuggerLocation is null ? Failed : Done,
        RemoveDebuggerMarkerCommand marker => Change(marker.ComponentUId, item => DebuggerLocation(_debuggerLocation == item.Id ? null : _debuggerLocation)),
        EnableOnlineModeCommand => EnableOnlineMode(),
        DisableOnlineModeCommand => DisableOnlineMode(),
        RequestBreakpointsCommand => new BreakpointsReply([.. _breakpoints]),
        RemoveAllBreakpointsCommand => RemoveAllBreakpoints(raised),
        ResetCommand => Reset(),
        _ => Failed
    };

    private Reply Change(Guid componentUId, Func<Item, Reply> change) =>
        _components.TryGetValue(componentUId, out var item) ? change(item) : Failed;

    private Reply Put(Item item, Reply reply)
    {
        _components[item.Id] = item;
        return reply;
    }

    private Reply DebuggerLocation(Guid? componentUId)
    {
        _debuggerLocation = componentUId;
        return Done;
    }

    private static ComponentReply Reply(Item item) =>
        new(new Component(item.Id, item.Kind, item.Name, [.. item.Links]), item.FileNames, item.TargetConnectionGroups);

    private static string FileName(ImmutableArray<string> fileNames, string name) =>
        Path.Combine(Path.GetDirectoryName(fileNames.FirstOrDefault()) ?? string.Empty, name + Extension);

    private Reply Create(CreateComponentCommand create)
    {
        var fileName = Path.Combine(create.Path, create.Name + Extension);
        if (_components.ContainsKey(create.ComponentUId) || File.Exists(fileName))
            return Failed;
        File.WriteAllText(fileName, string.Empty);
        var item = new Item(create.ComponentUId, kind, create.Name, [fileName], string.Empty, create.TargetConnectionGroups);
        return Reply(_components[item.Id] = _saved[item.Id] = item);
    }

    /// <summary>Reads a component from its files: its name is the first file's, its source their text.</summary>
    private Item? Open(Guid componentUId, ImmutableArray<string> fileNames, ImmutableArray<string> groups, bool replace)
    {
        if (fileNames.IsDefaultOrEmpty || !fileNames.All(File.Exists) || (!replace && _components.ContainsKey(componentUId)))
            return null;
        var item = new Item(componentUId, kind, Path.GetFileNameWithoutExtension(fileNames[0]), fileNames,
            string.Concat(fileNames.Select(File.ReadAllText)), groups);
        return _components[item.Id] = _saved[item.Id] = item;
    }

    private Reply Save(Item item)
    {
        File.WriteAllText(item.FileNames[0], item.Source);
        foreach (var moved in _saved[item.Id].FileNames.Except(item.FileNames))
            File.Delete(moved);
        _components[item.Id] = _saved[item.Id] = item with { HasUnsavedChanges = false };
        return Done;
    }

    private Reply ChangeFileName(Item item)
    {
        var fileName = FileName(item.FileNames, item.Name);
        return Put(item with { FileNames = [fileName], HasUnsavedChanges = true }, new FileNameReply(fileName));
    }

    private Reply Rename(Item item, string newName, List<Event> raised)
    {
        var renamed = item with { Name = newName, FileNames = [FileName(item.FileNames, newName)], HasUnsavedChanges = true };
        _components[item.Id] = renamed;
        raised.Add(new ComponentNameChangedEvent { SenderPluginUrn = pluginUrn, OldName = item.Name, Component = Reply(renamed).Component });
        return new RenameReply(renamed.Name, renamed.FileNames, renamed.HasUnsavedChanges);
    }

    private Reply Remove(Item item, List<Event> raised)
    {
        _components.Remove(item.Id);
        _saved.Remove(item.Id);
        raised.Add(new ComponentBecameUnavailableEvent { SenderPluginUrn = pluginUrn, ComponentUId = item.Id });
        return Done;
    }

    /// <summary>Links new programs and moves the linked ones to their new order.</summary>
    private Reply Link(Item task, LinkProgramsToTaskCommand link, List<Event> raised)
    {
        if (task.Kind != ComponentKind.CyclicTask || link.ProgramNames.Length != link.ProgramsExecutionOrder.Length)
            return Failed;
        var links = task.Links;
        var added = new List<ProgramLink>();
        foreach (var (name, order) in link.ProgramNames.Zip(link.ProgramsExecutionOrder))
        {
            var linked = links.Find(l => l.ProgramName == name);
            if (linked is null)
                added.Add(new ProgramLink(name, order));
            else if (linked.Order != order)
                raised.Add(new ProgramLinkOrderChangedEvent
                {
                    SenderPluginUrn = pluginUrn, TaskComponentUId = task.Id, ProgramName = name, OldOrder = linked.Order, NewOrder = order
                });
            links = (linked is null ? links : links.Remove(linked)).Add(new ProgramLink(name, order));
        }
        if (added.Count > 0)
            raised.Add(new ProgramsLinkedToTaskEvent
            {
                SenderPluginUrn = pluginUrn,
                TaskComponentUId = task.Id,
                ProgramNames = [.. added.Select(l => l.ProgramName)],
                ProgramExecutionOrder = [.. added.Select(l => l.Order)]
            });
        return Put(task with { Links = links, HasUnsavedChanges = true }, Done);
    }

    private Reply Unlink(Item task, UnlinkProgramFromTaskCommand unlink, List<Event> raised)
    {
        var linked = new ProgramLink(unlink.ProgramName, unlink.ProgramExecutionOrder);
        if (!task.Links.Contains(linked))
            return Failed;
        raised.Add(new ProgramUnlinkedFromTaskEvent
        {
            SenderPluginUrn = pluginUrn, TaskComponentUId = task.Id, ProgramName = linked.ProgramName, ProgramExecutionOrder = linked.Order
        });
        return Put(task with { Links = task.Links.Remove(linked), HasUnsavedChanges = true }, Done);
    }

    private Reply OnlineVariables(Item item, List<Event> raised)
    {
        raised.Add(new OnlineVariableCollectionChangedEvent { SenderPluginUrn = pluginUrn, ComponentUId = item.Id, OwnerVariableUIds = [.. item.OnlineVariables] });
        return Put(item, Done);
    }

    /// <summary>A program is built with its file and source, a task with its programs, anything else as a tree.</summary>
    private BuildedComponent Build(Item item) => item.Kind switch
    {
        ComponentKind.Program => new BuildedProgram(item.Id, item.Name, item.FileNames.FirstOrDefault() ?? string.Empty, item.Source),
        ComponentKind.CyclicTask => new BuildedTask(item.Id, item.Name, Channels(item), [.. item.Links.OrderBy(l => l.Order)]),
        _ => new BuildedStandard(item.Id, item.Name, Channels(item), [.. item.Children.Select(Node)])
    };

    private BuildedNode Node((Guid Id, string? Name) child) => _components.TryGetValue(child.Id, out var item)
        ? new BuildedNode(child.Id.ToString(), child.Name, Channels(item), [.. item.Children.Select(Node)])
        : new BuildedNode(child.Id.ToString(), child.Name, [], []);

    /// <summary>
    /// A channel for each target connection group, and one for the linked device whose bits are the
    /// tag map's "tag=bit" entries.
    /// </summary>
    private static ImmutableArray<ChannelSetting> Channels(Item item)
    {
        var channels = item.TargetConnectionGroups.Select((group, id) => (ChannelSetting)new ValueChannel(id, group, null, null, []));
        if (item.Device is not { } linked)
            return [.. channels];
        var deviceChannelId = item.TargetConnectionGroups.Length;
        var bits = linked.TagMap.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(entry => entry.Split('='))
            .Select(tag => (ChannelSetting)new BitChannel(deviceChannelId, int.Parse(tag[1]), tag[0], true));
        return [.. channels, new ValueChannel(deviceChannelId, linked.Device.ToString(), null, null, [.. bits])];
    }

    private Reply EnableOnlineMode()
    {
        var programs = _components.Values.Where(item => item.Kind == ComponentKind.Program).ToArray();
        var channels = programs.Select(item => new VariableChannel(item.Id, Channel.CreateUnbounded<OnlineVariable>())).ToImmutableArray();
        _onlineChannels.AddRange(channels.Select(channel => channel.Channel));
        return new OnlineModeReply(channels, [.. programs.Select(item => item.Id)], [.. _breakpoints]);
    }

    private Reply DisableOnlineMode()
    {
        _onlineChannels.ForEach(channel => channel.Writer.TryComplete());
        _onlineChannels.Clear();
        _debuggerLocation = null;
        return Done;
    }

    private Reply RemoveAllBreakpoints(List<Event> raised)
    {
        if (_breakpoints.Count > 0)
            raised.Add(new EnabledBreakpointsRemovedEvent { SenderPluginUrn = pluginUrn, Breakpoints = [.. _breakpoints] });
        _breakpoints.Clear();
        return Done;
    }

    private Reply Reset()
    {
        DisableOnlineMode();
        _components.Clear();
        _saved.Clear();
        _breakpoints.Clear();
        return Done;
    }

    private sealed record Item(Guid Id, ComponentKind Kind, string Name, ImmutableArray<string> FileNames, string Source,
        ImmutableArray<string> TargetConnectionGroups)
    {
        public ImmutableList<ProgramLink> Links { get; init; } = [];
        public ImmutableList<(Guid Id, string? Name)> Children { get; init; } = [];
        public (Guid Device, string TagMap)? Device { get; init; }
        public ImmutableHashSet<Guid> OnlineVariables { get; init; } = [];
        public bool HasUnsavedChanges { get; init; }
    }
}
