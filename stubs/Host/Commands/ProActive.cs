/*
 * Loads and prints either the whole alert configuration or one alert's filled display item, from
 * the command line. Each command first runs ApplyHostAnswers, which turns its options into host
 * state on FEATURESBRIDGE, AlertsGenerator and the dashboard model. Only then does the alert
 * reader factory read the configuration or fill the item, so that state decides its source and
 * content.
 */
using System;
using System.Linq;
using QBProActiveView.AlertsEngine;
using QBProActiveView.AlertTemplates;
using QBProActiveView.DashBoard.Model;

namespace Host.Commands
{
    /// <summary>
    /// The maintenance alerts: the host points the alerts engine at its configuration file and tells it
    /// the online backup state and the user mode.
    /// </summary>
    internal static class ProActive
    {
        [Command("alerts-config", "[--config FILE | --no-config]  load the alert configuration (the host's Base64 file, else the built-in defaults) and print it")]
        private static int AlertsConfig(string[] args)
        {
            ApplyHostAnswers(args);
            IAlertReader reader = AlertReaderFactory.GetAlertReader();
            QBProactive config = reader.GetProActiveConfiguration();
            Console.WriteLine("source: " + (reader is AlertTemplateReader ? "file " + FEATURESBRIDGE.GetAlertConfigPath() : "built-in defaults"));
            Console.WriteLine("state: " + config.QBProActiveState + ", trigger interval: " + config.QBProActiveTriggerInterval + " min");
            foreach (var driver in config.QBProActiveCallDrivers)
                Console.WriteLine("call driver " + driver.ID + " (" + driver.CallDriverState + "): " + string.Join(", ", driver.Alerts ?? new string[0]));
            foreach (var alert in config.QBProactiveAlerts)
                Console.WriteLine("alert " + alert.ID + " [" + alert.AlertState + "] " + (alert.Type ?? alert.SingleUserType + "/" + alert.MultiUserType) + ": " + alert.Header);
            return 0;
        }

        [Command("alerts-item", "ALERT_ID [--backup-state N] [--idp on|off] [--multi-user] [--last-sync TEXT] [--config FILE | --no-config]  fill one alert's display item and print it")]
        private static int AlertsItem(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("an alert id is needed, e.g. qb_olb_backup_status");
                return 2;
            }
            ApplyHostAnswers(args);
            var item = new AlertTemplateItem();
            AlertReaderFactory.AssignAlertItem(args[0], item);
            if (item.ID == null)
            {
                Console.WriteLine("no alert " + args[0] + " in the configuration");
                return 1;
            }
            foreach (var property in typeof(AlertTemplateItem).GetProperties())
                Console.WriteLine(property.Name + ": " + property.GetValue(item));
            Console.WriteLine("online backup error: " + IDPAlertConfigReader.GetOnlineBackupError());
            return 0;
        }

        // The host's answers come from its data file; the arguments stand for another host state.
        private static void ApplyHostAnswers(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--config": FEATURESBRIDGE.AlertConfigPath = args[++i]; break;
                    case "--no-config": FEATURESBRIDGE.AlertConfigPath = null; break;
                    case "--backup-state": FEATURESBRIDGE.BackupState = (int)Enum.Parse(typeof(BackupState), args[++i]); break;
                    case "--idp": FEATURESBRIDGE.IDPEnabled = args[++i] == "on"; break;
                    case "--multi-user": AlertsGenerator.IsMultiUserMode = true; break;
                    case "--last-sync": DashboardModel.GetDashboardModel().LastSyncStartTimeStamp = args[++i]; break;
                }
            }
        }
    }
}
