/*
 * Tree node pairing a content string with child nodes of the same type. The constructor copies the
 * children with ToArray, so the tree does not follow later changes to the source, and a null
 * children sequence throws ArgumentNullException.
 */
using System.Diagnostics.CodeAnalysis;

namespace PluginsBridge.Messages;

[SuppressMessage("Maintainability", "CA1510:Use ArgumentNullException throw helper", Justification = "Not supported on .NET 8")]
public class TargetComponent
{
    public string Content { get; }

    public IReadOnlyCollection<TargetComponent> Children { get; }

    public TargetComponent(string content, IEnumerable<TargetComponent> children)
    {
        Content = content;
        Children = children.ToArray();
    }
}
