namespace PluginsBridge.Messages;

/// <summary>
/// Описывает связь задачи с программой
/// </summary>
public sealed class ProgramLink
{
    public string ProgramName { get; }

    /// <summary>
    /// Порядок указывается в обратном порядке, так как для циклической задачи, при добавлении новой,
    /// нужно сместить порядок уже привязанных задач
    /// </summary>
    public int Order { get; }

    public ProgramLink(string programName, int order)
    {
        ProgramName = programName;
        Order = order;
    }
}
