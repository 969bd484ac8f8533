/*
 * Drives the bridge's bus commands end to end against a BridgeHost. Each test creates components
 * in the Programs, Tasks or Devices editor, sends a command with Ask or a bare Bus.Send, and
 * checks both the answer and any event the bus carries afterwards. Most tests repeat the command
 * with the Unknown id to see the failure answer. Results are read through their properties, or
 * through their Handle methods, whose success and failure callbacks Succeeded and local answer
 * strings turn into plain values. One online-mode test builds a second host with a RecordingPlugin
 * to see what the bridge forwards to a plugin.
 */
using System.Collections.Immutable;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using PluginsBridge.Messages.Events;
using PluginsBridge.Messages.Events.OnlineMode;
using UniformResourceName;
using Editor = EditorModule.Messages;
using static PluginsBridge.Tests.BridgeHost;

namespace PluginsBridge.Tests;

/// <summary>Each bus command through the bridge to the stand-in editors.</summary>
public sealed class CommandTests : IDisposable
{
    /// <summary>
    /// Freshly generated and never passed to Create, so commands naming it take the failure path.
    /// </summary>
    private static readonly Guid Unknown = Guid.NewGuid();
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own bus, editors and
    /// temporary directory, which Dispose removes.
    /// </summary>
    private readonly BridgeHost _host = new();

    public void Dispose() => _host.Dispose();

    /// <summary>
    /// Creates a component under a locally chosen id and returns that id; the failure callback
    /// throws, so a refused creation stops the calling test at once.
    /// </summary>
    private async Task<Guid> Create(Urn editor, string name, params TargetComponent[] targets)
    {
        var id = Guid.NewGuid();
        var result = await _host.Ask<CreateComponentResult>(h => new CreateComponentCommand(h, editor, name, id, _host.Directory, targets.ToImmutableList()));
        await result.Handle((_, _, _) => Task.CompletedTask, _ => throw new InvalidOperationException($"{name} was not created"));
        return id;
    }

    private Task<BuildProjectComponentResult> Build(Guid id, Urn editor) =>
        _host.Ask<BuildProjectComponentResult>(h => new BuildProjectComponentCommand(h, id, editor));

    /// <summary>
    /// Takes a result's Handle method as a delegate and reports whether the success callback ran;
    /// the assignment inside Task.FromResult sets the flag, and the failure callback leaves it
    /// false.
    /// </summary>
    private static async Task<bool> Succeeded(Func<Func<Task>, Func<Task>, Task> handle)
    {
        var succeeded = false;
        await handle(() => Task.FromResult(succeeded = true), () => Task.CompletedTask);
        return succeeded;
    }

    /// <summary>A breakpoint on line 3 of a program and one on line 7 of a device component.</summary>
    private async Task<(Guid Program, Guid Device)> BreakpointsInTwoEditors()
    {
        var program = await Create(Programs, "Main");
        var device = await Create(Devices, "Drive");
        await _host.Editors.ToggleBreakpoint(program, 3, 1);
        await _host.Editors.ToggleBreakpoint(device, 7, 0);
        return (program, device);
    }

    [Fact]
    public async Task Create_component_answers_the_editors_kind_with_its_files_and_connection_groups()
    {
        var id = Guid.NewGuid();
        // A local function, so the same command with the same id can be sent a second time below.
        CreateComponentCommand Command(ReturnAddressHeader<CreateComponentResult> h) =>
            new(h, Programs, "Main", id, _host.Directory, [new TargetComponent("Tcp", [new TargetComponent("Modbus", [])])]);

        var created = await _host.Ask<CreateComponentResult>(Command);

        Assert.Equal((id, "Main"), (created.Component!.UniqueId, ((ProgramComponent)created.Component).Name));
        Assert.Equal([Path.Combine(_host.Directory, "Main.st")], created.FileNames.ToArray());
        Assert.True(File.Exists(created.FileNames[0]));
        // The nested targets, Tcp then Modbus, come back flattened into connection group names
        // with the outer one first.
        Assert.Equal(["Tcp", "Modbus"], created.TargetConnectionGroups.ToArray());
        // Sending the same create command again still answers with the id it named.
        Assert.Equal(id, (await _host.Ask<CreateComponentResult>(Command)).ComponentUId);
        // The Tasks editor was registered with ComponentKind.CyclicTask, so its components come
        // back as CyclicTaskComponent.
        Assert.IsType<CyclicTaskComponent>((await _host.Ask<CreateComponentResult>(h =>
            new CreateComponentCommand(h, Tasks, "Fast", Guid.NewGuid(), _host.Directory, []))).Component);
    }

    [Fact]
    public async Task Create_component_by_file_names_answers_the_new_id()
    {
        var id = Guid.NewGuid();
        var file = Path.Combine(_host.Directory, "Pump.st");
        // The file must exist before the command, which reads the component from existing files;
        // the second command names a file never written and must fail.
        await File.WriteAllTextAsync(file, "PROGRAM Pump END_PROGRAM");

        var created = await _host.Ask<CreateComponentByFileNamesResult>(h => new CreateComponentByFileNamesCommand(h, Programs, id, [file]));

        Assert.Equal((false, id), (created.IsFailure, created.ComponentUId));
        Assert.True((await _host.Ask<CreateComponentByFileNamesResult>(h =>
            new CreateComponentByFileNamesCommand(h, Programs, Guid.NewGuid(), [Path.Combine(_host.Directory, "None.st")]))).IsFailure);
    }

    [Fact]
    public async Task Build_answers_a_program_with_its_source_and_a_component_with_its_nested_tree()
    {
        var file = Path.Combine(_host.Directory, "Main.st");
        await File.WriteAllTextAsync(file, "PROGRAM Main END_PROGRAM");
        var program = Guid.NewGuid();
        // The program is made from a file, so its build carries that file's text as SourceCode.
        await _host.Ask<CreateComponentByFileNamesResult>(h => new CreateComponentByFileNamesCommand(h, Programs, program, [file]));
        var device = await Create(Devices, "Drive", new TargetComponent("Rs485", []));
        var child = Guid.NewGuid();
        // A ModbusSlaveComponent child is added to the device; its id should show up as the string
        // TargetComponentId of the single built child.
        await _host.Ask<AddChildComponentResult>(h => new AddChildComponentCommand(h, device, new ModbusSlaveComponent(child), Devices));

        var builtProgram = (BuildedProgramComponent)(await Build(program, Programs)).Component!;
        var builtDevice = (BuildedStandardComponent)(await Build(device, Devices)).Component!;

        Assert.Equal(("Main", file, "PROGRAM Main END_PROGRAM"), (builtProgram.Name, builtProgram.FileName, builtProgram.SourceCode));
        // The Rs485 target given at creation becomes the device's only property, a ChannelProperty
        // holding that name.
        Assert.Equal("Rs485", ((ChannelProperty)Assert.Single(builtDevice.Properties)).Value);
        Assert.Equal(child.ToString(), Assert.Single(builtDevice.Children).TargetComponentId);
        Assert.True((await Build(Unknown, Programs)).IsFailure);
    }

    [Fact]
    public async Task Save_writes_the_component_and_a_command_without_header_is_carried_out_unanswered()
    {
        var id = await Create(Programs, "Main");
        await _host.Ask<RenameComponentResult>(h => new RenameComponentCommand(h, id, Programs, "Pump"));

        // No return address here, yet the command is still carried out; since the file checks
        // follow directly, the save must be finished by the time Send's task completes.
        await _host.Bus.Send(new SaveComponentCommand(id, Programs));

        Assert.True(File.Exists(Path.Combine(_host.Directory, "Pump.st")));
        // Main.st was written by Create, so its absence shows that saving under the new name also
        // removes the old name's file.
        Assert.False(File.Exists(Path.Combine(_host.Directory, "Main.st")));
        Assert.False((await _host.Ask<SaveComponentResult>(h => new SaveComponentCommand(id, Programs, h))).IsFailure);
        Assert.True((await _host.Ask<SaveComponentResult>(h => new SaveComponentCommand(Unknown, Programs, h))).IsFailure);
    }

    [Fact]
    public async Task Rename_answers_the_new_name_and_files_and_puts_ComponentNameChangedEvent_on_the_bus()
    {
        var id = await Create(Programs, "Main");

        var renamed = await _host.Ask<RenameComponentResult>(h => new RenameComponentCommand(h, id, Programs, "Pump"));

        // After a rename the component counts as unsaved, and its single file name already follows
        // the new name.
        Assert.Equal(("Pump", id, Path.Combine(_host.Directory, "Pump.st"), true), (renamed.Name, renamed.ComponentUId, renamed.FileNames.Single(), renamed.HasUnsavedChanges));
        var changed = await _host.BusEvent<ComponentNameChangedEvent>();
        // The event keeps the old name beside the component, which already carries the new one,
        // and names the editor that sent it.
        Assert.Equal(("Main", "Pump", Programs), (changed.OldName, ((ProgramComponent)changed.Component).Name, changed.SenderPluginUrn));
        Assert.True((await _host.Ask<RenameComponentResult>(h => new RenameComponentCommand(h, Unknown, Programs, "Pump"))).IsFailure);
    }

    [Fact]
    public async Task Remove_answers_and_puts_ComponentBecameUnavailableEvent_on_the_bus()
    {
        var id = await Create(Programs, "Main");

        Assert.False((await _host.Ask<RemoveComponentResult>(h => new RemoveComponentCommand(id, h, Programs))).IsFailure);

        // The event is read from the bus after the answer; the later build and the repeated
        // removal both fail, so removal cannot be repeated.
        Assert.Equal(id, (await _host.BusEvent<ComponentBecameUnavailableEvent>()).ComponentUId);
        Assert.True((await Build(id, Programs)).IsFailure);
        Assert.True((await _host.Ask<RemoveComponentResult>(h => new RemoveComponentCommand(id, h, Programs))).IsFailure);
    }

    [Fact]
    public async Task Open_from_file_answers_the_component_read_from_the_files()
    {
        var file = Path.Combine(_host.Directory, "Mixer.st");
        await File.WriteAllTextAsync(file, "PROGRAM Mixer END_PROGRAM");
        var id = Guid.NewGuid();

        // The name Mixer appears only in the file and its name, so the answer's name comes from
        // what was read; the id and the target group are the ones given in the command.
        var opened = await _host.Ask<OpenComponentFromFileResult>(h => new OpenComponentFromFileCommand(h, [file], Programs, id, new TargetComponent("Tcp", [])));

        Assert.Equal((id, "Mixer", "Tcp"), (opened.Component!.UniqueId, ((ProgramComponent)opened.Component).Name, opened.TargetConnectionGroups.Single()));
        // Building afterwards shows that the file's text was kept as source code.
        Assert.Equal("PROGRAM Mixer END_PROGRAM", ((BuildedProgramComponent)(await Build(id, Programs)).Component!).SourceCode);
        var missing = await _host.Ask<OpenComponentFromFileResult>(h =>
            new OpenComponentFromFileCommand(h, [Path.Combine(_host.Directory, "None.st")], Programs, Unknown, new TargetComponent("Tcp", [])));
        // A missing file fails, yet the answer still carries the id the command asked for.
        Assert.Equal((true, Unknown), (missing.IsFailure, missing.ComponentUid));
    }

    [Fact]
    public async Task Link_programs_answers_the_links_and_puts_ProgramsLinkedToTaskEvent_on_the_bus()
    {
        var task = await Create(Tasks, "Fast");

        // Names Main and Aux get execution orders 1 and 0, so Aux runs first.
        var linked = await _host.Ask<LinkProgramsToTaskResult>(h => new LinkProgramsToTaskCommand(h, task, [1, 0], Tasks, ["Main", "Aux"]));

        // The answer keeps the command's positions: index 1 is still Aux with order 0.
        Assert.Equal((task, "Aux", 0), (linked.TaskComponentUId, linked.ProgramNames[1], linked.ProgramsExecutionOrder[1]));
        var @event = await _host.BusEvent<ProgramsLinkedToTaskEvent>();
        // The event also repeats both lists in the order sent, Main,Aux with 1,0.
        Assert.Equal((task, "Main,Aux", "1,0"), (@event.TaskComponentUId, string.Join(",", @event.ProgramNames), string.Join(",", @event.ProgramExecutionOrders)));
        var built = (BuildedTaskComponent)(await Build(task, Tasks)).Component!;
        // Only the build sorts by execution order, listing Aux (0) before Main (1).
        Assert.Equal(["Aux", "Main"], built.LinkedPrograms.Select(link => link.ProgramName));
        Assert.True((await _host.Ask<LinkProgramsToTaskResult>(h => new LinkProgramsToTaskCommand(h, Unknown, [0], Tasks, ["Main"]))).IsFailure);
    }

    [Fact]
    public async Task Unlink_program_answers_and_puts_ProgramUnlinkedFromTaskEvent_on_the_bus()
    {
        var task = await Create(Tasks, "Fast");
        await _host.Ask<LinkProgramsToTaskResult>(h => new LinkProgramsToTaskCommand(h, task, [0, 1], Tasks, ["Main", "Aux"]));

        // Unlinking Aux at order 1 answers the same name and order; unlinking it again fails
        // because the link is gone.
        var unlinked = await _host.Ask<UnlinkProgramFromTaskResult>(h => new UnlinkProgramFromTaskCommand(h, task, 1, Tasks, "Aux"));

        Assert.Equal((task, "Aux", 1, false), (unlinked.TaskComponentUId, unlinked.ProgramName, unlinked.ProgramExecutionOrder, unlinked.IsFailure));
        var @event = await _host.BusEvent<ProgramUnlinkedFromTaskEvent>();
        Assert.Equal((task, "Aux", 1), (@event.TaskComponentUId, @event.ProgramName, @event.ProgramExecutionOrder));
        Assert.True((await _host.Ask<UnlinkProgramFromTaskResult>(h => new UnlinkProgramFromTaskCommand(h, task, 1, Tasks, "Aux"))).IsFailure);
    }

    [Fact]
    public async Task Add_child_shows_the_child_in_the_parents_build()
    {
        var parent = await Create(Devices, "Drive");
        var child = Guid.NewGuid();

        // A ProgramComponent can be a child of a device component, and the parent's build lists it
        // as a named nested node.
        var added = await _host.Ask<AddChildComponentResult>(h => new AddChildComponentCommand(h, parent, new ProgramComponent(child, "Valve"), Devices));

        Assert.False(added.IsFailure);
        var node = (NamedBuildedNestedComponent)Assert.Single(((BuildedStandardComponent)(await Build(parent, Devices)).Component!).Children);
        Assert.Equal((child.ToString(), "Valve"), (node.TargetComponentId, node.Name));
        Assert.True((await _host.Ask<AddChildComponentResult>(h => new AddChildComponentCommand(h, Unknown, new ProgramComponent(child, "Valve"), Devices))).IsFailure);
    }

    [Fact]
    public async Task Connect_to_device_puts_the_applied_settings_on_the_bus()
    {
        var settings = await Create(Devices, "Plc");

        // Connect commands carry no header and are answered only by events. The known component
        // yields ConnectionSettingsAppliedEvent with the host's Connection values. The Unknown one
        // yields ConnectionSettingsNotAppliedEvent naming the editor.
        await _host.Bus.Send(new ConnectToDeviceCommand(settings, Devices));
        await _host.Bus.Send(new ConnectToDeviceCommand(Unknown, Devices));

        var applied = await _host.BusEvent<ConnectionSettingsAppliedEvent>();
        Assert.Equal((settings, Connection.IpAddress, Connection.Port, Connection.Login), (applied.ConnectionSettingsComponentUId, applied.IpAddress, applied.Port, applied.Login));
        var notApplied = await _host.BusEvent<ConnectionSettingsNotAppliedEvent>();
        Assert.Equal((Unknown, Devices), (notApplied.ConnectionSettingsComponentUId, notApplied.PluginUrn));
    }

    [Fact]
    public async Task Verify_answers_the_components_id()
    {
        var id = await Create(Programs, "Main");
        var verified = Guid.Empty;

        // The success callback gets the verified id, and the assignment inside Task.FromResult
        // copies it out.
        await (await _host.Ask<VerifyComponentResult>(h => new VerifyComponentCommand(h, id, Programs))).Handle(uid => Task.FromResult(verified = uid), () => Task.CompletedTask);

        Assert.Equal(id, verified);
        var failed = false;
        await (await _host.Ask<VerifyComponentResult>(h => new VerifyComponentCommand(h, Unknown, Programs))).Handle(_ => Task.CompletedTask, () => Task.FromResult(failed = true));
        Assert.True(failed);
    }

    [Fact]
    public async Task Reset_plugins_leaves_every_editor_empty()
    {
        var program = await Create(Programs, "Main");
        var task = await Create(Tasks, "Fast");

        // ResetPluginsCommand takes only the return channel, not the whole header.
        Assert.False((await _host.Ask<ResetPluginsResult>(h => new ResetPluginsCommand(h.ReturnChannel))).IsFailure);

        // Components in two editors both fail to build afterwards, so the reset reached more than
        // one editor.
        Assert.True((await Build(program, Programs)).IsFailure);
        Assert.True((await Build(task, Tasks)).IsFailure);
    }

    [Fact]
    public async Task Link_to_device_makes_the_tag_map_the_bits_of_the_device_channel()
    {
        var slave = await Create(Devices, "Drive");
        var device = Guid.NewGuid();

        // Tag map "Start=0; Stop=3": each name=number pair becomes a bit sub-channel, Start on bit
        // 0 and Stop on bit 3, under a channel whose value is the device id as text.
        var linked = await _host.Ask<LinkToDeviceResult>(h => new LinkToDeviceCommand(h, "Start=0; Stop=3", slave, device, Devices));

        Assert.False(linked.IsFailure);
        var channel = (ChannelProperty)Assert.Single(((BuildedStandardComponent)(await Build(slave, Devices)).Component!).Properties);
        Assert.Equal(device.ToString(), channel.Value);
        Assert.Equal([("Start", 0), ("Stop", 3)], channel.SubChannels.Cast<BitChannelProperty>().Select(bit => (bit.Value, bit.BitNumber)));
        Assert.True((await _host.Ask<LinkToDeviceResult>(h => new LinkToDeviceCommand(h, "Start=0", Unknown, device, Devices))).IsFailure);
    }

    [Fact]
    public async Task Sync_component_name_gives_the_component_the_new_name()
    {
        var id = await Create(Programs, "Main");

        // The sync is checked through a build rather than through the answer.
        Assert.False((await _host.Ask<SyncComponentNameResult>(h => new SyncComponentNameCommand(h.ReturnChannel, id, Programs, "Pump"))).IsFailure);

        Assert.Equal("Pump", ((BuildedProgramComponent)(await Build(id, Programs)).Component!).Name);
        Assert.True((await _host.Ask<SyncComponentNameResult>(h => new SyncComponentNameCommand(h.ReturnChannel, Unknown, Programs, "Pump"))).IsFailure);
    }

    [Fact]
    public async Task Change_file_name_answers_the_file_named_after_the_component()
    {
        var id = await Create(Programs, "Main");
        // The rename to Pump comes from a sync, so the file name answered below follows that new
        // name.
        await _host.Ask<SyncComponentNameResult>(h => new SyncComponentNameCommand(h.ReturnChannel, id, Programs, "Pump"));
        var answer = "";

        var changed = await _host.Ask<ChangeFileNameByComponentNameResult>(h => new ChangeFileNameByComponentNameCommand(h.ReturnChannel, id, Programs));
        // Both callbacks write one string, so a single comparison covers which callback ran and
        // with what values: here the id and Pump.st in the host directory.
        await changed.Handle((uid, fileName) => Task.FromResult(answer = $"{uid} {fileName}"), () => Task.FromResult(answer = "failure"));

        Assert.Equal($"{id} {Path.Combine(_host.Directory, "Pump.st")}", answer);
        await (await _host.Ask<ChangeFileNameByComponentNameResult>(h => new ChangeFileNameByComponentNameCommand(h.ReturnChannel, Unknown, Programs)))
            .Handle((_, _) => Task.FromResult(answer = "ok"), () => Task.FromResult(answer = "failure"));
        Assert.Equal("failure", answer);
    }

    [Fact]
    public async Task Rollback_answers_the_component_as_last_saved()
    {
        var id = await Create(Programs, "Main");
        // The rename to Pump is never saved, so the rollback answers the component still named
        // Main.
        await _host.Ask<RenameComponentResult>(h => new RenameComponentCommand(h, id, Programs, "Pump"));
        ProjectComponent? restored = null;

        await (await _host.Ask<RollbackComponentChangesResult>(h => new RollbackComponentChangesCommand(h.ReturnChannel, id, Programs)))
            .Handle(component => Task.FromResult(restored = component), () => Task.CompletedTask);

        Assert.Equal((id, "Main"), (restored!.UniqueId, ((ProgramComponent)restored).Name));
        var failed = false;
        await (await _host.Ask<RollbackComponentChangesResult>(h => new RollbackComponentChangesCommand(h.ReturnChannel, Unknown, Programs)))
            .Handle(_ => Task.CompletedTask, () => Task.FromResult(failed = true));
        Assert.True(failed);
    }

    [Fact]
    public async Task Enable_online_mode_hands_on_the_possible_breakpoints_and_answers_every_editors_channels_programs_and_breakpoints()
    {
        var (program, _) = await BreakpointsInTwoEditors();
        // One set of possible breakpoints for the program in Main.st, with two ranges:
        // (3,0)-(3,12) and (5,2)-(6,4).
        ImmutableArray<PossibleBreakpoint> possible = [new(program, "Main.st", [new(new(3, 0), new(3, 12)), new(new(5, 2), new(6, 4))])];
        var answer = "";

        // Session id 1 is passed along, and the answer is formatted into one string: the single
        // channel's id, the single program id, and the breakpoint lines sorted.
        await (await _host.Ask<EnableOnlineModeResult>(h => new EnableOnlineModeCommand(h.ReturnChannel, possible, 1))).Handle(
            (channels, programs, breakpoints) => Task.FromResult(answer =
                $"{channels.Single().ComponentUId} {programs.Single()} {string.Join(",", breakpoints.Select(b => b.LineNumber).Order())}"),
            () => Task.FromResult(answer = "failure"));

        Assert.Equal($"{program} {program} 3,7", answer);
        var recorder = new RecordingPlugin("urn:editor:recorder");
        // A second host with a RecordingPlugin shows what the bridge forwards to a plugin; the
        // enable call is started but not awaited yet.
        using var host = new BridgeHost(recorder);
        var enabled = host.Ask<EnableOnlineModeResult>(h => new EnableOnlineModeCommand(h.ReturnChannel, possible, 1));
        await WaitFor(() => !recorder.Received.IsEmpty);
        var sent = (Editor.Commands.EnableOnlineModeCommand)Assert.Single(recorder.Received);
        var (id, file, ranges) = sent.PossibleBreakpoints.Single();
        Assert.Equal((program, "Main.st", 1), (id, file, sent.SessionId));
        // Each pair of positions reaches the plugin as one four-number range in the same order, so
        // (3,0)-(3,12) becomes (3,0,3,12).
        Assert.Equal([new(3, 0, 3, 12), new(5, 2, 6, 4)], ranges.ToArray());
        // The recorder answers no command itself, so the test sends the reply on the forwarded
        // header's return channel before awaiting the enable call.
        await sent.Header.ReturnChannel.Send(new Editor.Replies.OnlineModeReply([], [], []));
        await enabled;
    }

    [Fact]
    public async Task Disable_online_mode_closes_the_variable_channels()
    {
        await Create(Programs, "Main");
        var channel = default(OnlineVariableChannel);
        // Enabling with no possible breakpoints still yields one variable channel for the program,
        // captured for the check below.
        await (await _host.Ask<EnableOnlineModeResult>(h => new EnableOnlineModeCommand(h.ReturnChannel, [], 1)))
            .Handle((channels, _, _) => Task.FromResult(channel = channels.Single()), () => Task.CompletedTask);

        var disabled = await _host.Ask<DisableOnlineModeResult>(h => new DisableOnlineModeCommand(h));

        Assert.True(await Succeeded(disabled.Handle));
        // Disabling completes the channel's reader, so a reader of online values sees the end of
        // the data.
        Assert.True(channel!.Channel.Reader.Completion.IsCompleted);
    }

    /// <summary>
    /// Sets the debugger location in the given component with range (3,0)-(3,12); the command's
    /// other values go in through init properties.
    /// </summary>
    private Task<UpdateDebuggerLocationResult> UpdateDebuggerLocation(Guid id) => _host.Ask<UpdateDebuggerLocationResult>(h =>
        new UpdateDebuggerLocationCommand(h.ReturnChannel) { ComponentUId = id, PluginUrn = Programs, Range = new DocumentRange(new(3, 0), new(3, 12)) });

    /// <summary>
    /// Asks the Programs editor to show its current location and reports success as a bool.
    /// </summary>
    private async Task<bool> ShowDebuggerLocation() =>
        await Succeeded((await _host.Ask<ShowDebuggerLocationResult>(h => new ShowDebuggerLocationCommand(h.ReturnChannel) { PluginUrn = Programs })).Handle);

    [Fact]
    public async Task Update_debugger_location_answers_for_a_known_component()
    {
        var id = await Create(Programs, "Main");

        Assert.True(await Succeeded((await UpdateDebuggerLocation(id)).Handle));
        Assert.False(await Succeeded((await UpdateDebuggerLocation(Unknown)).Handle));
    }

    [Fact]
    public async Task Show_debugger_location_fails_until_a_location_is_set()
    {
        var id = await Create(Programs, "Main");

        // No location has been set in this fresh host, so showing fails until the update below.
        Assert.False(await ShowDebuggerLocation());
        await UpdateDebuggerLocation(id);
        Assert.True(await ShowDebuggerLocation());
    }

    [Fact]
    public async Task Remove_debugger_marker_takes_the_location_away()
    {
        var id = await Create(Programs, "Main");
        await UpdateDebuggerLocation(id);

        var removed = await _host.Ask<RemoveDebuggerMarkerResult>(h => new RemoveDebuggerMarkerCommand(h.ReturnChannel) { ComponentUId = id, PluginUrn = Programs });

        Assert.True(await Succeeded(removed.Handle));
        // Once the marker is removed there is no location to show, and removing a marker from the
        // Unknown id fails.
        Assert.False(await ShowDebuggerLocation());
        Assert.False(await Succeeded((await _host.Ask<RemoveDebuggerMarkerResult>(h =>
            new RemoveDebuggerMarkerCommand(h.ReturnChannel) { ComponentUId = Unknown, PluginUrn = Programs })).Handle));
    }

    /// <summary>
    /// Collects every breakpoint as id:line:file and sorts the strings, so the order in which
    /// editors answer does not matter. No breakpoints give the empty string, which differs from the
    /// "failure" text.
    /// </summary>
    private async Task<string> Breakpoints()
    {
        var answer = "";
        await (await _host.Ask<RequestBreakpointsResult>(h => new RequestBreakpointsCommand(h.ReturnChannel))).Handle(
            breakpoints => Task.FromResult(answer = string.Join(",", breakpoints.Select(b => $"{b.ComponentUId}:{b.LineNumber}:{b.FileName}").Order())),
            () => Task.FromResult(answer = "failure"));
        return answer;
    }

    [Fact]
    public async Task Request_breakpoints_answers_every_editors_breakpoints()
    {
        var (program, device) = await BreakpointsInTwoEditors();
        await _host.Editors.ToggleBreakpoint(program, 5, 0);
        await _host.Editors.ToggleBreakpoint(program, 5, 0);

        // Both editors' components have .st files named after them in the host directory: Main.st
        // and Drive.st.
        Assert.Equal(string.Join(",", new[] { $"{program}:3:{Path.Combine(_host.Directory, "Main.st")}", $"{device}:7:{Path.Combine(_host.Directory, "Drive.st")}" }.Order()),
            await Breakpoints());
    }

    [Fact]
    public async Task Remove_all_breakpoints_puts_BreakpointsRemovedEvent_on_the_bus()
    {
        var program = await Create(Programs, "Main");
        await _host.Editors.ToggleBreakpoint(program, 3, 1);

        var removed = await _host.Ask<RemoveAllBreakpointsResult>(h => new RemoveAllBreakpointsCommand(h));

        Assert.True(await Succeeded(removed.Handle));
        // LineNumber is unsigned, hence 3u; the event lists exactly the one removed breakpoint.
        Assert.Equal((program, 3u), (await _host.BusEvent<BreakpointsRemovedEvent>()).Breakpoints.Select(b => (b.ComponentUId, b.LineNumber)).Single());
        // Afterwards the request answers an empty list, not a failure.
        Assert.Equal("", await Breakpoints());
    }

    [Fact]
    public async Task Add_online_variables_puts_OnlineVariableCollectionChangedEvent_on_the_bus()
    {
        var id = await Create(Programs, "Main");
        var variable = Guid.NewGuid();

        var added = await _host.Ask<AddOnlineVariablesResult>(h => new AddOnlineVariablesCommand(h.ReturnChannel) { ComponentUId = id, VariableIds = [variable], PluginUrn = Programs });

        Assert.True(await Succeeded(added.Handle));
        var changed = await _host.BusEvent<OnlineVariableCollectionChangedEvent>();
        // The event lists the variables now held for the component, here the single one added.
        Assert.Equal((variable, id, Programs), (changed.OwnerVariableUIds.Single(), changed.ComponentUId, changed.PluginUrn));
        Assert.False(await Succeeded((await _host.Ask<AddOnlineVariablesResult>(h =>
            new AddOnlineVariablesCommand(h.ReturnChannel) { ComponentUId = Unknown, VariableIds = [variable], PluginUrn = Programs })).Handle));
    }

    [Fact]
    public async Task Remove_online_variables_puts_the_remaining_variables_on_the_bus()
    {
        var id = await Create(Programs, "Main");
        Guid kept = Guid.NewGuid(), removed = Guid.NewGuid();
        await _host.Ask<AddOnlineVariablesResult>(h => new AddOnlineVariablesCommand(h.ReturnChannel) { ComponentUId = id, VariableIds = [kept, removed], PluginUrn = Programs });

        var result = await _host.Ask<RemoveOnlineVariablesResult>(h => new RemoveOnlineVariablesCommand(h.ReturnChannel) { ComponentUId = id, VariableIds = [removed], PluginUrn = Programs });

        Assert.True(await Succeeded(result.Handle));
        // The add above already put an event with two ids on the bus, so the filter picks the
        // later one holding only the kept id.
        Assert.Equal(kept, (await _host.BusEvent<OnlineVariableCollectionChangedEvent>(e => e.OwnerVariableUIds.Length == 1)).OwnerVariableUIds.Single());
        Assert.False(await Succeeded((await _host.Ask<RemoveOnlineVariablesResult>(h =>
            new RemoveOnlineVariablesCommand(h.ReturnChannel) { ComponentUId = Unknown, VariableIds = [removed], PluginUrn = Programs })).Handle));
    }
}
