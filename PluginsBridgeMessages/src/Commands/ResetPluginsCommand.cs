/*
 * Carries a request to reset the plugins, holding only the reply channel wrapped in a
 * ResetPluginsResult header.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;

namespace PluginsBridge.Messages.Commands
{
	public class ResetPluginsCommand : Command<ReturnAddressHeader<ResetPluginsResult>>
	{
		public ResetPluginsCommand(IMessageChannel<ResetPluginsResult> channel) : base(
			new ReturnAddressHeader<ResetPluginsResult>(channel))
		{
		}
	}
}
