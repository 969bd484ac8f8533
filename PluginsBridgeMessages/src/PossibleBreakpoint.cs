/*
 * Lists the document ranges in one component's file where a breakpoint can be set; the online-mode
 * enable command carries these.
 */
using System.Collections.Immutable;

namespace PluginsBridge.Messages;

public class PossibleBreakpoint(Guid componentUId, string fileName, ImmutableArray<DocumentRange> ranges)
{
    public Guid ComponentUId { get; } = componentUId;
    public string FileName { get; } = fileName;
    public ImmutableArray<DocumentRange> Ranges { get; } = ranges;
}
