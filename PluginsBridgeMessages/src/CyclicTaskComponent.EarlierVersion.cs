/*
 * Project component for a cyclic task, holding its ProgramLink entries in an FList from
 * FunctionalProgramming.
 */
using FunctionalProgramming;

namespace PluginsBridge.Messages;

public class CyclicTaskComponent:ProjectComponent
{
    public FList<ProgramLink> ProgramLinks { get; }

    public CyclicTaskComponent(Guid uniqueId, FList<ProgramLink> programLinks): base(uniqueId)
    {
        ProgramLinks = programLinks;
    }
}
