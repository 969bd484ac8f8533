/*
 * Reports whether resetting a plugin failed, as a message carrying one flag that only the two
 * factory methods set.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public class ResetPluginResult : Message
    {
        public bool IsFailure { get; }

        private ResetPluginResult( bool isFailure )
        {
            IsFailure = isFailure;
        }

        public static ResetPluginResult AsSuccess()
            => new ResetPluginResult(false);

        public static ResetPluginResult AsFailure()
            => new ResetPluginResult(true);
    }
}
