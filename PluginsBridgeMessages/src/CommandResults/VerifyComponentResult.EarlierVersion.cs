/*
 * Carries the id of a verified component as a message, with no success or failure flag.
 */
using System;
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public class VerifyComponentResult : Message
    {
        public Guid ComponentUId { get; }

        public VerifyComponentResult(Guid componentUId)
        {
            ComponentUId = componentUId;
        }
    }
}
