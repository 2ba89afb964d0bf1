using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Interop;
using Interop.DataSync;
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient;
using QBProActiveView.AlertsEngine;
using QBProActiveView.AlertTemplates;
using QBProActiveView.DashBoard.Model;
using QBProActiveView.DashBoard.ViewModel;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// B8 and B7: the maintenance configuration and dashboard the host reads through the bridge, and
    /// the start of a company file's sync.
    /// </summary>
    public unsafe class DashboardAndSyncTests
    {
        private static string Ansi(sbyte* text)
        {
            string value = new string(text);
            Marshal.FreeHGlobal((IntPtr)text);
            return value;
        }

        [Fact]
        public void AlertSettingsAreFoundByIdWhateverItsCase()
        {
            QBProactiveAlert usage = AlertReaderFactory.GetAlertReader().GetProActiveConfiguration().QBProactiveAlerts.First(a => a.ID == "qb_memory_usage");
            sbyte* id = (sbyte*)Marshal.StringToHGlobalAnsi("QB_Memory_Usage");
            sbyte* unknown = (sbyte*)Marshal.StringToHGlobalAnsi("no_such_alert");

            Assert.Equal(usage.Threshold, Ansi(Module1.cer(id)));
            Assert.Equal(usage.AlertState, Ansi(Module1.ceq(id)));
            Assert.True(Module1.ceq(unknown) == null);
            Marshal.FreeHGlobal((IntPtr)id);
            Marshal.FreeHGlobal((IntPtr)unknown);
        }

        [Fact]
        public void TheDashboardRebuildsItsItemsFromTheAlertsTheHostShows()
        {
            DashboardViewModel dashboard = new AlertsGenerator(AlertsControl.DashboardControl, new System.Collections.Generic.List<string> { "qb_memory_usage", "no_such_alert" }).GetDashboardViewModel();
            Assert.Equal("qb_memory_usage", Assert.Single(dashboard.Alerts).ID);

            DashboardModel.GetDashboardModel().RefreshAlertsListAfterQbProactiveProcess(new System.Collections.Generic.List<string> { "qb_olb_backup_status", "qb_memory_usage" });

            Assert.Equal(new[] { "qb_olb_backup_status", "qb_memory_usage" }, dashboard.Alerts.Select(a => a.ID));
        }

        [Fact]
        public void AConflictTheHostReportsIsTheDashboardsSyncError()
        {
            fixed (char* message = "2 conflicts", url = "http://127.0.0.1/crt", text = "Resolve")
            {
                Module1.DashboardSetConflictResolutionToolInfo(message, url, text, 1, 0);
            }
            Assert.True(Module1.DashboardHasSyncError());
            fixed (char* none = "")
            {
                Module1.DashboardSetConflictResolutionToolInfo(none, none, none, 0, 0);
            }
            Assert.False(Module1.DashboardHasSyncError());
        }

        [Fact]
        public void SyncStartsForTheOpenFileWithTheSignedInUsersTokensAndNoticesGoToTheService()
        {
            string hostData = HostData.Folder;
            string folder = Path.Combine(Path.GetTempPath(), "bridge-" + Guid.NewGuid().ToString("N"));
            foreach (string file in new[] { "datasync/acme.xml", "identity/identity.ini" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.Copy(Path.Combine(hostData, file), Path.Combine(folder, file));
            }
            HostData.Folder = folder;
            SyncManagerClient.Requests.Clear();
            try
            {
                CompanyFileHost.Open("acme");
                Module1.RemoveUserIdentity(null);
                Assert.False(Module1.IsUserSignedIn(null));

                Assert.True(Module1.StartCompanyFileSync(null));

                Assert.True(Module1.IsUserSignedIn(null));
                Assert.StartsWith("setup Acme Supplies realm=", Assert.Single(SyncManagerClient.Requests));
                Assert.EndsWith(" accessKey=qyprdAcmeAccessKey0001 flow=", SyncManagerClient.Requests[0]);
                fixed (char* path = "C:\\Acme.qbw")
                {
                    Module1.NotifyCompanyFileClosed(null, 4321, path);
                }
                var closed = (CompanyFileClosedMessage)Message.Dispatched.Last();
                Assert.Equal(4321, closed.ProcessId);
                Assert.Equal("C:\\Acme.qbw", closed.CompanyFilePath);
            }
            finally
            {
                CompanyFileHost.Close();
                HostData.Folder = hostData;
                Directory.Delete(folder, true);
            }
        }
    }
}
