/*
 * Serial slave component holding just an id; the namespace separates it from Tcp's.
 */
namespace PluginsBridge.Messages.ModbusMaster.Serial;

public class SlaveComponent(Guid uniqueId) : ProjectComponent(uniqueId);
