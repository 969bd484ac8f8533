/*
 * Reports whether saving a component failed, as a message whose private constructor is reached
 * only through the success and failure factories.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
    public class SaveComponentResult : Message
    {
        public bool IsFailure { get; }

        private SaveComponentResult(bool isFailure=false)
        {
            IsFailure = isFailure;
        }

        public static SaveComponentResult AsSuccess()
            => new SaveComponentResult(false);


        public static SaveComponentResult AsFailure()
            => new SaveComponentResult(true);

    }
}
