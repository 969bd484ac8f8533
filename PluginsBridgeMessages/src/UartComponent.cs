/*
 * Component with no data beyond the unique id it inherits.
 */
namespace PluginsBridge.Messages;

public class UartComponent(Guid uniqueId) : ProjectComponent(uniqueId);
