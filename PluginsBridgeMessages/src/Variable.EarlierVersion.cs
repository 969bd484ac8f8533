/*
 * Describes a variable by name, type name, scope and property, with a default value typed as
 * object so that a value of any type fits, boxed if it is a value type. All values are stored
 * unchecked.
 */
namespace PluginsBridge.Messages;

public class Variable
{
    public string Name { get; }
    
    public string TypeName { get; }
    
    public VariableScope Scope { get; }
    
    public object DefaultValue { get; }

    public VariableProperty Property { get; }

    public Variable(string name, string typeName, VariableScope scope, object defaultValue, VariableProperty property)
    {
        Name = name;
        TypeName = typeName;
        Scope = scope;
        DefaultValue = defaultValue;
        Property = property;
    }
}
