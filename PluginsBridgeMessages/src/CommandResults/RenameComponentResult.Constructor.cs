/*
 * A success must supply the id, name and file names, or the constructor throws
 * InvalidOperationException. A failure may omit them, and they become empty values.
 */
using System;
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public partial class RenameComponentResult : Message
    {
        private RenameComponentResult(bool isFailure, string? name=null, Guid? componentUId=null, ImmutableArray<string> fileNames=default, bool hasUnsavedChanges = true)
        {
            if (!isFailure)
            {
                if( componentUId == null || name == null || fileNames.IsDefault )
                {
                    throw new InvalidOperationException();
                }
            }

            IsFailure = isFailure;
            Name = name ?? string.Empty;
            ComponentUId = componentUId ?? Guid.Empty;
            // A default array becomes Empty, so callers can enumerate FileNames without an
            // IsDefault check.
            FileNames = fileNames.IsDefault ? ImmutableArray<string>.Empty : fileNames;
            HasUnsavedChanges = hasUnsavedChanges;
        }
    }
}
