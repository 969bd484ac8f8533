/*
 * Adds a success factory and a Handle overload without connection groups, so
 * TargetConnectionGroups stays a default ImmutableArray for results built here.
 */
using System;
using System.Threading.Tasks;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public sealed partial class OpenComponentFromFileResult : Message
    {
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
