/*
 * Tcp master component; only its namespace tells it apart from the serial MasterComponent.
 */
namespace PluginsBridge.Messages.ModbusMaster.Tcp;

public class MasterComponent(Guid uniqueId) : ProjectComponent(uniqueId);
