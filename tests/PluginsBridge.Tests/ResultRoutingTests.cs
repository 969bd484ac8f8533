/*
 * Checks the command result types' factories and their Handle methods, which call a success
 * callback with the stored data or a failure callback. Route runs a Handle call with two callbacks
 * that only record what they receive. Comparing its list to a one-element list therefore proves
 * that exactly one callback ran, and with which values. The last test reads the fields of results
 * built through AsSuccess and AsFailure, including the placeholder values a failure carries and
 * the exception AsSuccess throws on a null name.
 */
using System.Collections.Immutable;
using System.Threading.Channels;
using EditorModule.Messages.OnlineMode;
using PluginsBridge.Messages;
using PluginsBridge.Messages.CommandResults;
using Breakpoint = PluginsBridge.Messages.Breakpoint;

namespace PluginsBridge.Tests;

public class ResultRoutingTests
{
    private static readonly Guid Id = Guid.NewGuid();

    /// <summary>Runs a Handle and tells which callbacks it called, with what.</summary>
    private static async Task<List<string>> Route(Func<Func<object, Task>, Func<object, Task>, Task> handle)
    {
        var calls = new List<string>();
        // Callbacks record their argument by string interpolation, and the tests build the
        // expected strings the same way, so tuples and records are compared through the same
        // ToString.
        await handle(ok => { calls.Add($"ok {ok}"); return Task.CompletedTask; },
            failure => { calls.Add($"failure {failure}"); return Task.CompletedTask; });
        return calls;
    }

    [Fact]
    public async Task Handle_calls_exactly_one_callback_with_the_stored_data()
    {
        var component = new ProgramComponent(Id, "Main");
        var channel = new OnlineVariableChannel(Id, Channel.CreateUnbounded<OnlineVariable>());
        var breakpoint = new Breakpoint(Id, "main.st", 3, 1, true);

        // Success callbacks get the stored collections whole; taking element 0 of each shows that
        // the arrays passed to AsSuccess reach the callback in argument order.
        // CreateComponentResult's failure callback receives the id given to AsFailure. Where the
        // failure callback takes nothing, a wrong call shows up as "failure 0".
        Assert.Equal([$"ok {(component, "main.st", "Tcp")}"], await Route((ok, failure) =>
            CreateComponentResult.AsSuccess(component, ["main.st"], ["Tcp"]).Handle((c, f, g) => ok((c, f[0], g[0])), id => failure(id))));
        Assert.Equal([$"failure {Id}"], await Route((ok, failure) =>
            CreateComponentResult.AsFailure(Id).Handle((c, f, g) => ok(c), id => failure(id))));
        Assert.Equal([$"ok {(component, "Tcp")}"], await Route((ok, failure) =>
            OpenComponentFromFileResult.AsSuccess(component, ["Tcp"]).Handle((c, g) => ok((c, g[0])), id => failure(id))));
        Assert.Equal([$"failure {Id}"], await Route((ok, failure) =>
            OpenComponentFromFileResult.AsFailure(Id).Handle((c, g) => ok(c), id => failure(id))));
        Assert.Equal([$"ok {(Id, "Main.st")}"], await Route((ok, failure) =>
            ChangeFileNameByComponentNameResult.AsSuccess(Id, "Main.st").Handle((id, name) => ok((id, name)), () => failure(0))));
        Assert.Equal([$"ok {(channel, Id, breakpoint)}"], await Route((ok, failure) =>
            EnableOnlineModeResult.AsSuccess([channel], [Id], [breakpoint]).Handle((c, p, b) => ok((c[0], p[0], b[0])), () => failure(0))));
        Assert.Equal([$"ok {breakpoint}"], await Route((ok, failure) =>
            RequestBreakpointsResult.AsSuccess([breakpoint]).Handle(b => ok(b[0]), () => failure(0))));
        Assert.Equal([$"ok {component}"], await Route((ok, failure) =>
            RollbackComponentChangesResult.AsSuccess(component).Handle(c => ok(c), () => failure(0))));
        Assert.Equal([$"ok {Id}"], await Route((ok, failure) =>
            VerifyComponentResult.AsSuccess(Id).Handle(id => ok(id), () => failure(0))));
    }

    /// <summary>
    /// Every row's callbacks take no arguments. CreateComponentByFileNamesResult is branched on
    /// IsFailure directly because the row calls no Handle for it.
    /// </summary>
    public static TheoryData<string, Func<Func<Task>, Func<Task>, Task>> Failures => new()
    {
        { "create by file names", (ok, failure) => CreateComponentByFileNamesResult.AsFailure().IsFailure ? failure() : ok() },
        { "change file name", (ok, failure) => ChangeFileNameByComponentNameResult.AsFailure().Handle((_, _) => ok(), failure) },
        { "enable online mode", (ok, failure) => EnableOnlineModeResult.AsFailure().Handle((_, _, _) => ok(), failure) },
        { "disable online mode", (ok, failure) => DisableOnlineModeResult.AsFailure().Handle(ok, failure) },
        { "request breakpoints", (ok, failure) => RequestBreakpointsResult.AsFailure().Handle(_ => ok(), failure) },
        { "remove all breakpoints", (ok, failure) => RemoveAllBreakpointsResult.AsFailure().Handle(ok, failure) },
        { "remove debugger marker", (ok, failure) => RemoveDebuggerMarkerResult.AsFailure().Handle(ok, failure) },
        { "show debugger location", (ok, failure) => ShowDebuggerLocationResult.AsFailure().Handle(ok, failure) },
        { "update debugger location", (ok, failure) => UpdateDebuggerLocationResult.AsFailure().Handle(ok, failure) },
        { "add online variables", (ok, failure) => AddOnlineVariablesResult.AsFailure().Handle(ok, failure) },
        { "remove online variables", (ok, failure) => RemoveOnlineVariablesResult.AsFailure().Handle(ok, failure) },
        { "rollback", (ok, failure) => RollbackComponentChangesResult.AsFailure().Handle(_ => ok(), failure) },
        { "verify", (ok, failure) => VerifyComponentResult.AsFailure().Handle(_ => ok(), failure) },
    };

    [Theory]
    [MemberData(nameof(Failures))]
    public async Task A_failure_calls_only_the_failure_callback(string result, Func<Func<Task>, Func<Task>, Task> handle)
    {
        // Both callbacks are bound to the row's name, so the expected "failure <name>" also shows
        // which row called it, and any call to ok adds a second entry.
        Assert.Equal([$"failure {result}"], await Route((ok, failure) => handle(() => ok(result), () => failure(result))));
    }

    [Fact]
    public void Results_built_through_their_factories_keep_the_data_in_its_place()
    {
        var renamed = RenameComponentResult.AsSuccess("Pump", Id, ["Pump.st"], false);
        Assert.Equal(("Pump", Id, "Pump.st", false, false), (renamed.Name, renamed.ComponentUId, renamed.FileNames.Single(), renamed.HasUnsavedChanges, renamed.IsFailure));
        var renameFailed = RenameComponentResult.AsFailure();
        // A failed rename carries an empty name, Guid.Empty, no file names and HasUnsavedChanges
        // true; code that reads fields without checking IsFailure gets these values.
        Assert.Equal(("", Guid.Empty, 0, true, true), (renameFailed.Name, renameFailed.ComponentUId, renameFailed.FileNames.Length, renameFailed.HasUnsavedChanges, renameFailed.IsFailure));
        // AsSuccess throws InvalidOperationException for a null name, and Assert.Throws matches
        // that exact type.
        Assert.Throws<InvalidOperationException>(() => RenameComponentResult.AsSuccess(null!, Id, ["Pump.st"], false));

        var unlinked = UnlinkProgramFromTaskResult.AsSuccess(Id, "Main", 2);
        Assert.Equal((Id, "Main", 2, false), (unlinked.TaskComponentUId, unlinked.ProgramName, unlinked.ProgramExecutionOrder, unlinked.IsFailure));
        var unlinkFailed = UnlinkProgramFromTaskResult.AsFailure();
        // A failed unlink reports order -1, which the commands and events in ConstructorCheckTests
        // reject as an order.
        Assert.Equal((Guid.Empty, "", -1, true), (unlinkFailed.TaskComponentUId, unlinkFailed.ProgramName, unlinkFailed.ProgramExecutionOrder, unlinkFailed.IsFailure));
        Assert.Throws<InvalidOperationException>(() => UnlinkProgramFromTaskResult.AsSuccess(Id, null!, 2));

        var linked = LinkProgramsToTaskResult.AsSuccess(Id, ["Main", "Aux"], [1, 0]);
        // Names and orders stay paired by index: entry 1 is "Aux" with order 0, the second value
        // in [1, 0].
        Assert.Equal((Id, "Aux", 0, false), (linked.TaskComponentUId, linked.ProgramNames[1], linked.ProgramsExecutionOrder[1], linked.IsFailure));
        Assert.True(LinkProgramsToTaskResult.AsFailure().IsFailure);
    }
}
