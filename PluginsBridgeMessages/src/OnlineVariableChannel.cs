/*
 * Pairs a component id with one Channel of OnlineVariable values, so every reader and writer of
 * that component's stream shares the same instance.
 */
using System.Threading.Channels;
using EditorModule.Messages.OnlineMode;

namespace PluginsBridge.Messages;

public sealed class OnlineVariableChannel(Guid componentUId, Channel<OnlineVariable> channel)
{
    public Guid ComponentUId { get; } = componentUId;
    public Channel<OnlineVariable> Channel { get; } = channel;
}
