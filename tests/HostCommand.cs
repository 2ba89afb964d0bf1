using System;
using System.IO;
using System.Linq;

namespace Tests
{
    /// <summary>
    /// Runs a Host.exe command in this process and returns its exit code and what it printed; unlike
    /// HostRunner it lets a test point the host's data at its own copy and read what the stand-ins recorded.
    /// </summary>
    internal static class HostCommand
    {
        internal static (int Code, string Output) Run(string command, params string[] args)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                return (Host.Program.Main(new[] { command }.Concat(args).ToArray()), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
