using System;
using System.Threading.Tasks;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public sealed class OpenComponentFromFileResult : Message
    {
        private OpenComponentFromFileResult() { }

        internal bool IsFailure { get; private init; }
        internal ProjectComponent Component { get; private init; }

        internal Guid ComponentUid { get; private init; }

        public static OpenComponentFromFileResult AsFailure( Guid componentUid )
            => new OpenComponentFromFileResult { IsFailure = true, ComponentUid = componentUid };

        public static OpenComponentFromFileResult AsSuccess( ProjectComponent component )
            => new OpenComponentFromFileResult { Component = component };


        public Task Handle(Func<ProjectComponent, Task> ok, Func<Guid, Task> failure)
        {
            if( !IsFailure ) 
                return ok( Component );

            return failure( ComponentUid );
        }
    }

}
