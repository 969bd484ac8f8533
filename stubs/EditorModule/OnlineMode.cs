/*
 * Stand-in for the EditorModule.Messages library: the online-mode data of the editors.
 */
using System.Collections.Immutable;

namespace EditorModule.Messages.OnlineMode;

/// <summary>The value an editor shows for one variable while online.</summary>
public sealed record OnlineVariable(Guid VariableUId, string Value);

public sealed record Breakpoint(Guid ComponentUId, string FileName, uint LineNumber, uint Offset, bool IsEnabled);

/// <summary>The ranges in one component's file where a breakpoint can stand while online.</summary>
public sealed record PossibleBreakpoint(Guid ComponentUId, string FileName, ImmutableArray<BreakpointRange> Ranges);

public sealed record BreakpointRange(uint StartLine, uint StartOffset, uint EndLine, uint EndOffset);
