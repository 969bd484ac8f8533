using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public sealed class RemoveComponentResult : Message
    {
        public bool IsFailure { get; }

        private RemoveComponentResult(bool isFailure)
        {
            IsFailure = isFailure;
        }

        public static RemoveComponentResult AsSuccess()
            => new RemoveComponentResult(false);

        public static RemoveComponentResult AsFailure()
            => new RemoveComponentResult(true);
    }

}
