/*
 * Carries the result of creating a component as a message, built only through the two factory
 * methods because the constructor is private.
 */
using System.Collections.Immutable; 
using System;
using System.Threading.Tasks;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public class CreateComponentResult : Message
    {
        private CreateComponentResult() {}

        private bool _isFailure = false;

        internal Guid ComponentUId { get; private init; }
        internal ProjectComponent Component { get; private init; }
        internal ImmutableArray<string> FileNames { get; private init; }

        public static CreateComponentResult AsSuccess(ProjectComponent component, ImmutableArray<string> fileNames )
            => new CreateComponentResult { Component = component, FileNames = fileNames };

        public static CreateComponentResult AsFailure(Guid componentUId)
            => new CreateComponentResult
            {
                _isFailure = true,
                ComponentUId = componentUId
            };

        public Task Handle(Func<ProjectComponent, ImmutableArray<string>, Task> ok, Func<Guid, Task> failure)
        {
            // Exactly one callback runs: success passes the component and file names, failure
            // passes only the id; properties not set by the chosen factory keep their default
            // values.
            if (!_isFailure) return ok(Component, FileNames);

            return failure(ComponentUId);
        }

    }

}
