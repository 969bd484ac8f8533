/*
 * Task component identified by its id, holding its program links in an FList.
 */
using FunctionalProgramming;

namespace PluginsBridge.Messages;

public class CyclicTaskComponent(Guid uniqueId, FList<ProgramLink> programLinks) : ProjectComponent(uniqueId)
{
    public FList<ProgramLink> ProgramLinks { get; } = programLinks;
}
