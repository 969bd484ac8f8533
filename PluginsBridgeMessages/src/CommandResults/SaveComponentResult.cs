/*
 * Reports whether saving a component succeeded; both factories pass the flag explicitly, so the
 * constructor's false default is never relied on.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
	public class SaveComponentResult: Message
	{
		public bool IsFailure { get; }
		private SaveComponentResult(bool isFailure = false)
		{
			IsFailure = isFailure;
		}

		public static SaveComponentResult AsSuccess()
		{
			return new SaveComponentResult(false);
		}

		public static SaveComponentResult AsFailure()
		{
			return new SaveComponentResult(true);
		}
	}
}
