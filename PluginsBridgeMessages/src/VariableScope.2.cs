namespace PluginsBridge.Messages
{
    public enum VariableScope
    {
        Var,

        VarInput,
        VarOutput,
        VarInOut,
        VarGlobal,
        VarTemp,
        VarStat

    }

}
