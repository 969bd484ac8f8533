using MessageBus;
using MessageBus.MessageHeaders;
using PluginsBridge.Messages.CommandResults;
using UniformResourceName;

namespace PluginsBridge.Messages.Commands;

/// <summary>
/// Команда на сохранение компонента
/// </summary>
public class SaveComponentCommand: Command<ReturnAddressHeader<SaveComponentResult>>
{
    public Guid ComponentUid { get; }

    /// <summary>
    /// Urn плагина, от которого прийдёт структура компонента
    /// </summary>
    public Urn PluginUrn { get; }

    public SaveComponentCommand(
        Guid componentUid,
        Urn pluginUrn,
        ReturnAddressHeader<SaveComponentResult>? header = default) : base(header)
    {
        ComponentUid = componentUid;
        PluginUrn = pluginUrn;
    }
}
