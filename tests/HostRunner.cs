using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Runs a Host.exe command in its own process, as README runs it, and returns what it printed.
    /// </summary>
    internal static class HostRunner
    {
        internal static string Run(params string[] args)
        {
            return RunWindow(null, args);
        }

        /// <summary>
        /// The same for a command that shows a window, which closes itself after that many seconds.
        /// </summary>
        internal static string RunWindow(string closeAfterSeconds, params string[] args)
        {
            var start = new ProcessStartInfo("mono")
            {
                Arguments = "Host.exe " + string.Join(" ", System.Array.ConvertAll(args, a => "\"" + a + "\"")),
                WorkingDirectory = Path.GetDirectoryName(typeof(HostRunner).Assembly.Location),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (closeAfterSeconds != null)
                start.EnvironmentVariables["HOST_CLOSE_AFTER"] = closeAfterSeconds;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
