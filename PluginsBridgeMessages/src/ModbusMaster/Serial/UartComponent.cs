/*
 * UART component in the Serial namespace, distinct from the top-level UartComponent of the same
 * shape.
 */
namespace PluginsBridge.Messages.ModbusMaster.Serial;

public class UartComponent(Guid uniqueId) : ProjectComponent(uniqueId);
