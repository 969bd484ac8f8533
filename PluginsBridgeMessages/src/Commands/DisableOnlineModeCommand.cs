/*
 * Command with no payload besides its header; its reply is a DisableOnlineModeResult.
 */
using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;

namespace PluginsBridge.Messages.Commands;

public sealed partial class DisableOnlineModeCommand(ReturnAddressHeader<DisableOnlineModeResult> header) : Command<ReturnAddressHeader<DisableOnlineModeResult>>(header);
