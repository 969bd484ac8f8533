/*
 * Component identified only by its unique id, carrying no further data.
 */
namespace PluginsBridge.Messages;

public class TcpServerComponent(Guid uniqueId) : ProjectComponent(uniqueId);
