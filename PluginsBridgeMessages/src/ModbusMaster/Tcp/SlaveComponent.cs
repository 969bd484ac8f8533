/*
 * Slave component in the Tcp namespace; the serial one has the same name.
 */
namespace PluginsBridge.Messages.ModbusMaster.Tcp;

public class SlaveComponent(Guid uniqueId) : ProjectComponent(uniqueId);
