// Stand-in for the native host's features bridge as the alerts engine sees it: where the host keeps the
// maintenance alert configuration file, the online backup state and whether online backup is on. It
// answers from the host's data (proactive/featuresbridge.ini); a host command may change the answers.
using System;
using System.IO;
using System.Linq;

namespace QBProActiveView.AlertsEngine
{
    public static class FEATURESBRIDGE
    {
        static FEATURESBRIDGE()
        {
            string file = Interop.HostData.PathOf(Path.Combine("proactive", "featuresbridge.ini"));
            if (!File.Exists(file))
                return;
            var settings = File.ReadAllLines(file).Where(l => l.Contains('=') && !l.StartsWith("#"))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
            if (settings.TryGetValue("AlertConfigPath", out string path) && path.Length > 0)
                AlertConfigPath = Interop.HostData.PathOf(path);
            if (settings.TryGetValue("BackupState", out string state))
                BackupState = int.Parse(state);
            if (settings.TryGetValue("IDPEnabled", out string enabled))
                IDPEnabled = bool.Parse(enabled);
        }

        public static string AlertConfigPath { get; set; }

        public static int BackupState { get; set; } = -1;

        public static bool IDPEnabled { get; set; }

        public static string GetAlertConfigPath()
        {
            return AlertConfigPath;
        }

        public static int GetBackupState()
        {
            return BackupState;
        }

        public static bool IsIDPEnabled()
        {
            return IDPEnabled;
        }
    }
}
