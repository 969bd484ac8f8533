/*
 * Immutable variable declaration: name, type name as text, scope, an untyped default value that
 * may be null, and a property value.
 */
namespace PluginsBridge.Messages;

public class Variable(string name, string typeName, VariableScope scope, object? defaultValue, VariableProperty property)
{
    public string Name { get; } = name;
    public string TypeName { get; } = typeName;
    public VariableScope Scope { get; } = scope;
    public object? DefaultValue { get; } = defaultValue;
    public VariableProperty Property { get; } = property;
}
