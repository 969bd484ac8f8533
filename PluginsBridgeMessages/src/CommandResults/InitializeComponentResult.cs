/*
 * Gives an initialized component's id and file names; it has a public constructor and no failure
 * flag.
 */
using MessageBus;

namespace PluginsBridge.Messages.CommandResults;

public class InitializeComponentResult : Message
{
	public Guid ComponentUId { get; }
	public IReadOnlyCollection<string> FileNames { get; }
	
	public InitializeComponentResult(Guid componentUId, IReadOnlyCollection<string> fileNames)
	{
		ComponentUId = componentUId;
		FileNames = fileNames;
	}
}
