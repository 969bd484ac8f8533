using MessageBus;

namespace PluginsBridge.Messages.Commands;

/// <summary>
/// Команда на выключение online-режима
/// </summary>
public sealed partial class DisableOnlineModeCommand
{ }
