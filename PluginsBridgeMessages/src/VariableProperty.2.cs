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
