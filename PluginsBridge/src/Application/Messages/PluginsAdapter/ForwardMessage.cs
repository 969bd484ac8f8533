/*
 * A command for the editor plugin named by its Urn, and the reply a command gets when no plugin
 * has that Urn.
 */
using UniformResourceName;

namespace PluginsBridge.Application.Messages.PluginsAdapter;

internal sealed record ForwardMessage(Urn PluginUrn, object InternalCommand);

internal sealed record PluginNotFoundResult;
