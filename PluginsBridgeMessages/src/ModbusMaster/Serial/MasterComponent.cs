/*
 * Serial master component carrying only an id, like its Tcp namesake.
 */
namespace PluginsBridge.Messages.ModbusMaster.Serial;

public class MasterComponent(Guid uniqueId) : ProjectComponent(uniqueId);
