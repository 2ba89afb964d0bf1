using System;
using System.IO;

namespace Tests.Views
{
    /// <summary>
    /// Runs a Host.exe command in this process and returns what it printed; unlike HostRunner it
    /// lets a test point the host's data at its own copy and read what the stand-ins recorded.
    /// </summary>
    internal static class HostCommand
    {
        internal static string Run(params string[] args)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                int exitCode = Host.Program.Main(args);
                return exitCode == 0 ? output.ToString() : "exit " + exitCode + ": " + output;
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
