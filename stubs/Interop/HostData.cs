// Stand-in support: where the native host's own data lives (its company lists, settings, registers),
// which the host's stand-ins answer from. Host.exe copies stubs/Host/data beside itself; a command or a
// test may point the stand-ins at another folder.
using System;
using System.IO;

namespace Interop
{
    public static class HostData
    {
        public static string Folder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public static string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }
    }
}
