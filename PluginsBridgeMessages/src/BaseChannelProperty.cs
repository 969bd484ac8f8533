/*
 * Empty common base class, so one property array can hold either channel property kind.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class BaseChannelProperty;
