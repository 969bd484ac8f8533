/*
 * Reply to a rename, carrying the new name, the component id, its file names and whether unsaved
 * changes remain.
 */
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public partial class RenameComponentResult : Message
{
	public Guid ComponentUId { get; }
	public ImmutableArray<string> FileNames { get; }
	public string? Name { get; }
	public bool IsFailure { get; }
	public bool HasUnsavedChanges { get; }

	public static RenameComponentResult AsSuccess(string name, Guid componentUId, ImmutableArray<string> fileNames, bool hasUnsavedChanges)
	{
		return new RenameComponentResult (false, name, componentUId, fileNames, hasUnsavedChanges);
	}

	public static RenameComponentResult AsFailure()
	{
		// Failure passes defaults for name, id and file names, and passes true in the position
		// AsSuccess uses for hasUnsavedChanges.
		return new RenameComponentResult(true, default, default, default, true);
	}
}
