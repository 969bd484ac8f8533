using MessageBus;
using System;
using System.Collections.Generic;

namespace PluginsBridge.Messages.CommandResults
{
    public class InitializeComponentResult : Message
    {
        public InitializeComponentResult( Guid componentUId, IReadOnlyCollection<string> fileNames )
        {
            ComponentUId = componentUId;
            FileNames = fileNames;
        }

        public Guid ComponentUId { get; }

        public IReadOnlyCollection<string> FileNames { get; }
    }
}
