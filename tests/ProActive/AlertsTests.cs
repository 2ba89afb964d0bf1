/*
 * Drives the host's alert commands through HostRunner and reads their text output. The config
 * tests write Base64-encoded UTF-8 XML to a temp file passed with --config. A file that does not
 * decode, or no longer exists, makes the host report its built-in defaults. The item tests pass
 * --no-config plus state flags (--idp, --backup-state, --multi-user, --last-sync) that pick an
 * alert's header, action, severity and button texts.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Tests.ProActive
{
    public class AlertsTests
    {
        [Fact]
        public void ConfigurationComesFromTheHostsBase64File()
        {
            string file = Path.GetTempFileName();
            // The XML turns the feature off, sets a 5-minute trigger interval and holds one alert,
            // so the output echoes these rather than the defaults.
            File.WriteAllText(file, Convert.ToBase64String(Encoding.UTF8.GetBytes(
                "<QBProactive><QBProActiveState>off</QBProActiveState><QBProActiveTriggerInterval>5</QBProActiveTriggerInterval>" +
                "<QBProActiveCallDrivers/><QBProactiveAlerts><Alert><ID>qb_sync_status</ID><AlertState>on</AlertState><Type>Critical</Type><Header>Sync failed.</Header></Alert></QBProactiveAlerts></QBProactive>")));
            string output = HostRunner.Run("alerts-config", "--config", file);
            File.Delete(file);
            Assert.Contains("source: file " + file, output);
            Assert.Contains("state: off, trigger interval: 5 min", output);
            Assert.Contains("alert qb_sync_status [on] Critical: Sync failed.", output);
        }

        [Fact]
        public void MissingOrUnreadableFileFallsBackToTheDefaults()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "not base64");
            // This run reads text that is not Base64; after the delete the next run finds no file,
            // and both fall back to the defaults, including the sync_idp call driver with its
            // three alerts.
            Assert.Contains("source: built-in defaults", HostRunner.Run("alerts-config", "--config", file));
            File.Delete(file);
            string output = HostRunner.Run("alerts-config", "--config", file);
            Assert.Contains("source: built-in defaults", output);
            Assert.Contains("call driver sync_idp (on): qb_sync_status, qb_conflict_resolution, qb_olb_backup_status", output);
        }

        [Fact]
        public void BackupAlertFollowsTheBackupState()
        {
            // With online backup on, the expired-tokens state gives the re-login header, a qbw:
            // action and a matching error text.
            string output = HostRunner.Run("alerts-item", "qb_olb_backup_status", "--no-config", "--idp", "on", "--backup-state", "BUS_IDP_TokensExpired");
            Assert.Contains("Header: Backup credentials expired. Re-login required.", output);
            Assert.Contains("Action: qbw:olbu_login", output);
            Assert.Contains("online backup error: Backup re-login required", output);
        }

        [Fact]
        public void BackupAlertKeepsTheCommonTextsWhenOnlineBackupIsOff()
        {
            string output = HostRunner.Run("alerts-item", "qb_olb_backup_status", "--no-config", "--idp", "off", "--backup-state", "BUS_IDP_Failed");
            Assert.Contains("Header: Open Online backup.", output);
            // With online backup off the error text is empty, so the expected line ends right
            // after the label.
            Assert.Contains("online backup error: " + Environment.NewLine, output);
        }

        [Fact]
        public void MemoryAlertSeverityFollowsTheUserMode()
        {
            Assert.Contains("Type: NonCritical", HostRunner.Run("alerts-item", "qb_recommended_memory", "--no-config"));
            // The same alert is NonCritical by default and Critical with --multi-user.
            Assert.Contains("Type: Critical", HostRunner.Run("alerts-item", "qb_recommended_memory", "--no-config", "--multi-user"));
        }

        [Fact]
        public void CommonAlertMapsButtonTextsAndHidesEmptyButtons()
        {
            string output = HostRunner.Run("alerts-item", "qb_conflict_resolution", "--no-config", "--last-sync", "12/01/2026 09:30");
            Assert.Contains("Body: Sync-related issues were detected during the last sync 12/01/2026 09:30.", output);
            Assert.Contains("ActionButtonText: Troubleshoot", output);
            // The last-sync time is placed in the body, and an ignore button with no text is
            // reported as collapsed.
            Assert.Contains("IgnoreButtonVisibility: Collapsed", output);
        }
    }
}
