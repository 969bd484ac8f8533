/*
 * Stand-in for the EditorModule.Messages library: the online-mode data of the editors.
 */
namespace EditorModule.Messages.OnlineMode;

/// <summary>The value an editor shows for one variable while online.</summary>
public sealed record OnlineVariable(Guid VariableUId, string Value);

public sealed record Breakpoint(Guid ComponentUId, string FileName, uint LineNumber, uint Offset, bool IsEnabled);
