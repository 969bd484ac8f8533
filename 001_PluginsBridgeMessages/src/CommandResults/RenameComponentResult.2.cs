using System;
using System.Collections.Immutable;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public class RenameComponentResult : Message
    {
        public Guid ComponentUId { get; }
        public IImmutableList<string> FileNames { get; }
        public string Name { get; }
        public bool IsFailure { get; }

        public bool HasUnsavedChanges { get; }

        public static RenameComponentResult AsSuccess(string name, Guid componentUId, IImmutableList<string> fileNames, bool hasUnsavedChanges)
            => new RenameComponentResult(false, name, componentUId, fileNames, hasUnsavedChanges);

        public static RenameComponentResult AsFailure()
            => new RenameComponentResult(true);

        private RenameComponentResult(bool isFailure, string name=null, Guid? componentUId=null, IImmutableList<string> fileNames=null, bool hasUnsavedChanges = true)
        {
            if (!isFailure)
            {
                if( componentUId == null || name == null || fileNames == null )
                {
                    throw new InvalidOperationException();
                }
            }

            IsFailure = isFailure;
            Name = name ?? string.Empty;
            ComponentUId = componentUId ?? Guid.Empty;
            FileNames = fileNames ?? ImmutableArray<string>.Empty;
            HasUnsavedChanges = hasUnsavedChanges;
        }
    }
}
