/*
 * Reads the proactive alert configuration through the bridge's ANSI entries and checks that the
 * dashboard's alert list follows the ids it is given, keeping their order.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using QBProActiveView.AlertsEngine;
using QBProActiveView.AlertTemplates;
using QBProActiveView.DashBoard.Model;
using QBProActiveView.DashBoard.ViewModel;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// The maintenance configuration and dashboard the host reads through the bridge.
    /// </summary>
    public unsafe class DashboardAndSyncTests
    {
        /// <summary>
        /// Copies a string the bridge returned and frees it with FreeHGlobal, so these entries must
        /// allocate their results that way; a null pointer must not be passed in.
        /// </summary>
        private static string Ansi(sbyte* text)
        {
            string value = new string(text);
            Marshal.FreeHGlobal((IntPtr)text);
            return value;
        }

        [Fact]
        public void AlertSettingsAreFoundByIdWhateverItsCase()
        {
            // The expected values are taken from the configuration itself, so the test holds
            // whatever the threshold and state are.
            QBProactiveAlert usage = AlertReaderFactory.GetAlertReader().GetProActiveConfiguration().QBProactiveAlerts.First(a => a.ID == "qb_memory_usage");
            sbyte* id = (sbyte*)Marshal.StringToHGlobalAnsi("QB_Memory_Usage");
            sbyte* unknown = (sbyte*)Marshal.StringToHGlobalAnsi("no_such_alert");

            // The id is sent in mixed case while the configuration holds it in lower case, and
            // both cer and ceq are expected to find it.
            Assert.Equal(usage.Threshold, Ansi(Module1.cer(id)));
            Assert.Equal(usage.AlertState, Ansi(Module1.ceq(id)));
            // An unknown id gives a null pointer, which is compared here instead of being passed
            // to Ansi.
            Assert.True(Module1.ceq(unknown) == null);
            Marshal.FreeHGlobal((IntPtr)id);
            Marshal.FreeHGlobal((IntPtr)unknown);
        }

        [Fact]
        public void TheDashboardRebuildsItsItemsFromTheAlertsTheHostShows()
        {
            // Of the two ids, only the one found in the configuration becomes a dashboard item.
            DashboardViewModel dashboard = new AlertsGenerator(AlertsControl.DashboardControl, new System.Collections.Generic.List<string> { "qb_memory_usage", "no_such_alert" }).GetDashboardViewModel();
            Assert.Equal("qb_memory_usage", Assert.Single(dashboard.Alerts).ID);

            // Refreshing the shared dashboard model updates the Alerts of the view model made
            // earlier, in the order the ids are given.
            DashboardModel.GetDashboardModel().RefreshAlertsListAfterQbProactiveProcess(new System.Collections.Generic.List<string> { "qb_olb_backup_status", "qb_memory_usage" });

            Assert.Equal(new[] { "qb_olb_backup_status", "qb_memory_usage" }, dashboard.Alerts.Select(a => a.ID));
        }
    }
}
