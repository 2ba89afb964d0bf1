// Stand-in for the native host's bridge that the setup windows call (SetUp's ProxyToQB): it answers the
// host's settings, payments sign-up status, realm and master account from the host's data
// (setup/settings.xml) and records the qbw: commands it is asked to run, the refreshes it is asked for
// and the pages it is asked to open in the host's browser.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Interop;

namespace SetUp.Utils
{
    public class ProxyToQB
    {
        /// <summary>What the host was asked to do, oldest first.</summary>
        public static readonly List<string> Requests = new List<string>();

        static XElement Settings
        {
            get { return XDocument.Load(HostData.PathOf("setup/settings.xml")).Root; }
        }

        public void ExecQBCommand(string command)
        {
            Requests.Add("ExecQBCommand " + command);
        }

        public void SynchRefreshEntitlements()
        {
            Requests.Add("SynchRefreshEntitlements");
        }

        public void RefreshCompanyData()
        {
            Requests.Add("RefreshCompanyData");
        }

        public string GetSBSSettingsFor(string key)
        {
            return Settings.Elements("Setting").Where(e => (string)e.Attribute("Key") == key).Select(e => (string)e.Attribute("Value")).FirstOrDefault() ?? string.Empty;
        }

        public string GetSPAStatus()
        {
            return (string)Settings.Attribute("SPAStatus") ?? string.Empty;
        }

        public string GetMasterAccountId()
        {
            return (string)Settings.Attribute("MasterAccountId") ?? string.Empty;
        }

        public string GetRealmId()
        {
            return (string)Settings.Attribute("RealmId") ?? string.Empty;
        }

        public void OpenURLinQBBrowser(string url)
        {
            Requests.Add("OpenURLinQBBrowser " + url);
        }
    }
}
