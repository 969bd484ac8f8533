/*
 * Reports whether resetting the plugins succeeded through a public IsFailure flag; only the two
 * factories can build one.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults
{
	public class ResetPluginsResult : Message
	{
		public bool IsFailure { get; }

		private ResetPluginsResult(bool isFailure)
		{
			IsFailure = isFailure;
		}

		public static ResetPluginsResult AsSuccess()
		{
			return new ResetPluginsResult(false);
		}

		public static ResetPluginsResult AsFailure()
		{
			return new ResetPluginsResult(true);
		}
	}
}
