/*
 * Sealed component identified only by its unique id, with no extra data.
 */
namespace PluginsBridge.Messages;

public sealed class ModbusSlaveComponent(Guid uniqueId) : ProjectComponent(uniqueId);
