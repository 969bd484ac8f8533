/*
 * Event carrying the login, password, IP address and port of applied connection settings, plus the
 * id of the settings component. All values are kept as strings exactly as given, so the port is
 * neither parsed nor range-checked here.
 */
using MessageBus;

namespace PluginsBridge.Messages.Events;

public sealed class ConnectionSettingsAppliedEvent: Event
{
    public string Login { get; }

    public string Password { get; }

    public string IpAddress { get; }

    public string Port { get; }

    public Guid ConnectionSettingsComponentUId { get; }

    public ConnectionSettingsAppliedEvent(
        string login, 
        string password,
        string ipAddress, 
        string port, 
        Guid connectionSettingsComponentUId)
    {
        Login = login;
        Password = password;
        IpAddress = ipAddress;
        Port = port;
        ConnectionSettingsComponentUId = connectionSettingsComponentUId;
    }
}
