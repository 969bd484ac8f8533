/*
 * Command with no payload: only its type and its header, whose type argument names
 * ResetPluginResult as the reply, carry meaning.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;

namespace PluginsBridge.Messages.Commands;

public class ResetPluginsCommand: Command<ReturnAddressHeader<ResetPluginResult>>
{
    public ResetPluginsCommand(ReturnAddressHeader<ResetPluginResult> header) 
        : base(header)
    {
        //NOTE: Никаких дополнительных данных не содержит
    }
}
