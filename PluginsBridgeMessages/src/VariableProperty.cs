/*
 * Lists the qualifiers a variable can carry; None is first, so it is the default value.
 */
namespace PluginsBridge.Messages
{
	public enum VariableProperty
	{
		None,
		Constant,
		Retain,
		Persistent
	}
}
