/*
 * Span in a document, given by a start position and an end position.
 */
namespace PluginsBridge.Messages;

public class DocumentRange(DocumentPosition start, DocumentPosition end)
{
    public DocumentPosition Start { get; } = start;
    public DocumentPosition End { get; } = end;
}
