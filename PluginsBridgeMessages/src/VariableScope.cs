/*
 * Lists the declaration sections a variable can belong to; Var is the default value.
 */
namespace PluginsBridge.Messages;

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
