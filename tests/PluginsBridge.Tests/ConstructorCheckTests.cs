/*
 * Checks that the bridge's message constructors reject bad arguments with an ArgumentException
 * whose ParamName names the bad parameter, and that boundary values are accepted. The theory table
 * pairs the expected parameter name with a constructor call. Several rows break more than one
 * argument, so only the first check reached can be the one named. A second test builds each type
 * with order zero, repeated orders and an unchanged order, which pins the lower bound of the range
 * checks.
 */
using System.Collections.Immutable;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using PluginsBridge.Messages.Commands;
using PluginsBridge.Messages.Events;
using UniformResourceName;

namespace PluginsBridge.Tests;

public class ConstructorCheckTests
{
    /// <summary>
    /// Task and Project come from Guid.NewGuid, so they pass the Guid.Empty checks, and Plugin is a
    /// non-default Urn. A passing row therefore differs from a failing one only in the argument
    /// under test.
    /// </summary>
    private static readonly Guid Task = Guid.NewGuid();
    private static readonly Guid Project = Guid.NewGuid();
    private static readonly Urn Plugin = new("urn:editor:task");
    /// <summary>
    /// Image holds one byte, so rows that pass it never fail the image check; the rows that test
    /// image pass an empty collection instead.
    /// </summary>
    private static readonly ImmutableArray<byte> Image = [1];

    /// <summary>
    /// The ProgramLinkBecomeValidEvent rows repair one argument at a time. With Guid.Empty, -1, ""
    /// and [] the name is taskComponentUId, then programName, then order, then image. So
    /// programName is checked before order, even though order comes earlier in the parameter list.
    /// The null! headers are passed because each row expects another parameter to be named.
    /// </summary>
    public static TheoryData<string, Action> BadInputs => new()
    {
        { "taskComponentUId", () => _ = new ProgramsLinkedToTaskEvent(Guid.Empty, ["Main"], Plugin, [0], Project) },
        { "programNames", () => _ = new ProgramsLinkedToTaskEvent(Task, ["Main", " "], Plugin, [0, 1], Project) },
        { "programNames", () => _ = new ProgramsLinkedToTaskEvent(Task, [], Plugin, [0], Project) },
        { "pluginUrn", () => _ = new ProgramsLinkedToTaskEvent(Task, ["Main"], default, [0], Project) },
        { "programExecutionOrders", () => _ = new ProgramsLinkedToTaskEvent(Task, ["Main"], Plugin, [1, -1], Project) },
        { "taskComponentUId", () => _ = new LinkProgramsToTaskCommand(null!, Guid.Empty, [0], Plugin, ["Main"]) },
        { "programsExecutionOrder", () => _ = new LinkProgramsToTaskCommand(null!, Task, [], Plugin, ["Main"]) },
        { "programsExecutionOrder", () => _ = new LinkProgramsToTaskCommand(null!, Task, [2, -1], Plugin, ["Main"]) },
        { "pluginUrn", () => _ = new LinkProgramsToTaskCommand(null!, Task, [0], default, ["Main"]) },
        { "programNames", () => _ = new LinkProgramsToTaskCommand(null!, Task, [0], Plugin, [""]) },
        { "taskComponentUId", () => _ = new UnlinkProgramFromTaskCommand(null!, Guid.Empty, 0, Plugin, "Main") },
        { "programExecutionOrder", () => _ = new UnlinkProgramFromTaskCommand(null!, Task, -1, Plugin, "Main") },
        { "pluginUrn", () => _ = new UnlinkProgramFromTaskCommand(null!, Task, 0, default, "Main") },
        { "programName", () => _ = new UnlinkProgramFromTaskCommand(null!, Task, 0, Plugin, " ") },
        { "taskComponentUId", () => _ = new ProgramLinkBecameInvalidEvent(Guid.Empty, 0, "Main", "t", "m", Image, Project) },
        { "programExecutionOrder", () => _ = new ProgramLinkBecameInvalidEvent(Task, -1, "Main", "t", "m", Image, Project) },
        { "programName", () => _ = new ProgramLinkBecameInvalidEvent(Task, 0, null!, "t", "m", Image, Project) },
        { "image", () => _ = new ProgramLinkBecameInvalidEvent(Task, 0, "Main", "t", "m", [], Project) },
        { "taskComponentUId", () => _ = new ProgramLinkBecomeValidEvent(Guid.Empty, -1, "", [], Project) },
        { "programName", () => _ = new ProgramLinkBecomeValidEvent(Task, -1, "", [], Project) },
        { "order", () => _ = new ProgramLinkBecomeValidEvent(Task, -1, "Main", [], Project) },
        { "image", () => _ = new ProgramLinkBecomeValidEvent(Task, 0, "Main", [], Project) },
        { "taskComponentUId", () => _ = new ProgramLinkOrderChangedEvent(Guid.Empty, "Main", 0, 1, Project) },
        { "programName", () => _ = new ProgramLinkOrderChangedEvent(Task, "\t", 0, 1, Project) },
        { "oldOrder", () => _ = new ProgramLinkOrderChangedEvent(Task, "Main", -1, 1, Project) },
        { "newOrder", () => _ = new ProgramLinkOrderChangedEvent(Task, "Main", 1, -1, Project) },
        { "taskComponentUId", () => _ = new ProgramUnlinkedFromTaskEvent(Guid.Empty, "Main", 0, Project) },
        { "programName", () => _ = new ProgramUnlinkedFromTaskEvent(Task, "", 0, Project) },
        { "programExecutionOrder", () => _ = new ProgramUnlinkedFromTaskEvent(Task, "Main", -1, Project) },
        { "componentUId", () => _ = new ComponentErrorDetectedEvent(Guid.Empty, Project) },
        { "componentUId", () => _ = new ComponentErrorFixedEvent(Guid.Empty, Project) },
    };

    [Theory]
    [MemberData(nameof(BadInputs))]
    public void A_bad_argument_is_named_by_the_first_check_it_fails(string parameter, Action create)
    {
        // xUnit's Assert.Throws matches the exact type, so a constructor throwing
        // ArgumentNullException or ArgumentOutOfRangeException would fail this case even with the
        // right ParamName.
        Assert.Equal(parameter, Assert.Throws<ArgumentException>(create).ParamName);
    }

    [Fact]
    public void Order_zero_and_equal_orders_pass()
    {
        var header = new ReturnAddressHeader<LinkProgramsToTaskResult>(null!);

        // Duplicate orders [0, 0] are accepted, so the order checks do not require distinct
        // values.
        Assert.Equal([0, 0], new ProgramsLinkedToTaskEvent(Task, ["Main", "Aux"], Plugin, [0, 0], Project).ProgramExecutionOrders.ToArray());
        Assert.Equal([0], new LinkProgramsToTaskCommand(header, Task, [0], Plugin, ["Main"]).ProgramsExecutionOrder.ToArray());
        // UnlinkProgramFromTaskCommand is built here with a null! header without throwing, so its
        // constructor does not reject a missing header.
        Assert.Equal(0, new UnlinkProgramFromTaskCommand(null!, Task, 0, Plugin, "Main").ProgramExecutionOrder);
        Assert.Equal(0, new ProgramLinkBecameInvalidEvent(Task, 0, "Main", "t", "m", Image, Project).ProgramExecutionOrder);
        Assert.Equal(0, new ProgramLinkBecomeValidEvent(Task, 0, "Main", Image, Project).Order);
        // An order change from 3 to 3 is accepted, so the old and new orders may be equal.
        Assert.Equal(3, new ProgramLinkOrderChangedEvent(Task, "Main", 3, 3, Project).NewOrder);
        Assert.Equal(0, new ProgramUnlinkedFromTaskEvent(Task, "Main", 0, Project).ProgramExecutionOrder);
    }
}
