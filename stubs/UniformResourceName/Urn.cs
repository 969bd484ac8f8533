/*
 * Stand-in for the UniformResourceName library: a name such as "urn:editor:program", compared
 * by its text; default is the empty name.
 */
namespace UniformResourceName;

public readonly record struct Urn(string Value)
{
    public bool IsEmpty => string.IsNullOrEmpty(Value);

    public override string ToString() => Value ?? string.Empty;
}
