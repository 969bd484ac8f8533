/*
 * Sets IsDebug when any startup argument, with its leading slashes and dashes stripped, equals
 * debug in any case, so both /debug and --DEBUG match.
 */
using System;
using System.Linq;

namespace PluginsBridge.Infrastructure;

internal class CommandLineArguments
{
    public bool IsDebug { get; }

    public CommandLineArguments(string[] args)
    {
        var formattedArgs = (args ?? Array.Empty<string>())
            .Select(item => item.TrimStart('/', '-')).ToArray();

        IsDebug = formattedArgs.Any(item => string.Equals(item, "debug", StringComparison.InvariantCultureIgnoreCase));
    }
}
