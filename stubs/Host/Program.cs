// Stand-in for the native main executable that loaded the managed parts, showed their windows and
// pushed its data into them. Each command does the host's part for one entry and no more: it creates
// the project's own classes, calls them as the host did, and prints the result or shows the window.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Host
{
    /// <summary>Marks a static method <c>int Name(string[] args)</c> as a host command.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute
    {
        public CommandAttribute(string name, string usage)
        {
            Name = name;
            Usage = usage;
        }

        public string Name { get; }

        public string Usage { get; }
    }

    public static class Program
    {
        /// <summary>The host's data files (stubs/Host/data, copied beside Host.exe).</summary>
        public static string DataFolder => Interop.HostData.Folder;

        [STAThread]
        public static int Main(string[] args)
        {
            var commands = typeof(Program).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                .Select(m => new { Method = m, Command = m.GetCustomAttribute<CommandAttribute>() })
                .Where(c => c.Command != null)
                .OrderBy(c => c.Command.Name, StringComparer.Ordinal)
                .ToList();
            var chosen = args.Length == 0 ? null : commands.FirstOrDefault(c => c.Command.Name == args[0]);
            if (chosen == null)
            {
                if (args.Length > 0)
                    Console.Error.WriteLine("unknown command: " + args[0]);
                Console.WriteLine("usage: Host.exe COMMAND [ARGS]\ncommands:");
                foreach (var c in commands)
                    Console.WriteLine("  " + c.Command.Name + " " + c.Command.Usage);
                return args.Length == 0 ? 0 : 2;
            }
            try
            {
                return (int)chosen.Method.Invoke(null, new object[] { args.Skip(1).ToArray() });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }

        /// <summary>
        /// Shows a window the way the host placed the parts' windows in its own. With HOST_CLOSE_AFTER
        /// set (seconds), the window closes itself, so that a run under Xvfb can be looked at and ended.
        /// </summary>
        public static void ShowWindow(Form form)
        {
            string closeAfter = Environment.GetEnvironmentVariable("HOST_CLOSE_AFTER");
            if (int.TryParse(closeAfter, out int seconds) && seconds > 0)
            {
                var timer = new Timer { Interval = seconds * 1000 };
                timer.Tick += (s, e) => { timer.Stop(); form.Close(); };
                timer.Start();
            }
            Application.Run(form);
        }

        /// <summary>Places a part's control in a host form, as the host embedded the parts' windows.</summary>
        public static Form HostForm(Control content, string title, int width, int height)
        {
            var form = new Form { Text = title, Width = width, Height = height, StartPosition = FormStartPosition.Manual, Left = 0, Top = 0 };
            content.Dock = DockStyle.Fill;
            form.Controls.Add(content);
            return form;
        }
    }
}
