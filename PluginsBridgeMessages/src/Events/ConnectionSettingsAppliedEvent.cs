/*
 * Project event carrying the applied connection settings (login, password, IP address and port,
 * all as plain strings) plus the settings component's id. None of these values is checked here.
 */
namespace PluginsBridge.Messages.Events;

public sealed class ConnectionSettingsAppliedEvent(string login, string password, string ipAddress, string port, Guid connectionSettingsComponentUId, Guid projectId) : ProjectEvent(projectId)
{
    public string Login { get; } = login;
    public string Password { get; } = password;
    public string IpAddress { get; } = ipAddress;
    public string Port { get; } = port;
    public Guid ConnectionSettingsComponentUId { get; } = connectionSettingsComponentUId;
}
