/*
 * Event with no payload, signalling only that breakpoint state changed.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events.OnlineMode;

public class BreakpointsStateChangedEvent() : Event;
