/*
 * Tree of content strings whose children are copied into an array once, at construction.
 */
namespace PluginsBridge.Messages;

public class TargetComponent(string content, IEnumerable<TargetComponent> children)
{
    public string Content { get; } = content;

    public IReadOnlyCollection<TargetComponent> Children { get; } = children.ToArray();
}
