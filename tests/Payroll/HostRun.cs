using System;
using System.IO;

namespace Tests.Payroll
{
    /// <summary>Runs a host command as Host.exe does and returns its exit code and what it printed.</summary>
    internal static class HostRun
    {
        public static (int Code, string Output) Run(Func<string[], int> command, params string[] args)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                return (command(args), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
