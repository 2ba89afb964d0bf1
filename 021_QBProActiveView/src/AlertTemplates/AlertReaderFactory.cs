/*
 * Chooses where alert configuration comes from and turns one alert's entry into a display item.
 * GetAlertReader first tries the file-based reader. If that throws, it logs the error, falls back
 * to the embedded defaults, and caches whichever reader it obtained. AssignAlertItem looks up an
 * alert by ID in that configuration and builds the matching config reader, whose constructor fills
 * the supplied item.
 */
namespace QBProActiveView.AlertTemplates
{
    using ManagedCommon.Utils.Tracing;
    using System;
    

    public class AlertReaderFactory
    {
        /// <summary>
        /// Cached reader, kept for the rest of the process once set. After a fallback to defaults,
        /// a configuration file that appears later is not picked up here.
        /// </summary>
        private static IAlertReader _alertReader;

        public static IAlertReader GetAlertReader()
        {
            if (_alertReader == null)
            {
                try
                {
                    _alertReader = AlertTemplateReader.Instance();
                }
                catch (Exception ex)
                {
                    TraceMessage.Error(ex.Message);
                    //If maintenance alert configuration file doesn't exist then read from default hard coded configuration
                    _alertReader = AlertDefaultsReader.Instance();
                }
            }
            return _alertReader;
        }

        //Fills the required fields from maintenance alerts config file for showing alerts.
        internal static void AssignAlertItem(string alert, AlertTemplateItem alertItem)
        {
            //Traverse through QBProactiveAlerts element and pick up the matching alert item
            foreach (QBProactiveAlert currAlert in GetAlertReader().GetProActiveConfiguration().QBProactiveAlerts)
            {
                // IDs are compared case-insensitively. The first matching entry is used, and the
                // break after the switch ends the loop. If nothing matches, alertItem is left
                // untouched.
                if (string.Equals(alert, currAlert.ID, StringComparison.OrdinalIgnoreCase))
                {
                    // The switch uses the caller's spelling, so only exact lowercase IDs reach the
                    // specialised readers. Other casings that matched above get the common reader.
                    // Each reader object is discarded; only its constructor's writes to alertItem
                    // matter.
                    switch (alert)
                    {
                        case "qb_recommended_memory":
                            new QBRecMemoryAlertConfigReader(currAlert, alertItem);
                            break;
						case "qb_olb_backup_status":
                            new IDPAlertConfigReader(currAlert, alertItem);
                            break;
						case "qb_conflict_resolution":
                            new ConflictResolutionConfigReader(currAlert, alertItem);
                            break;
                        default:
                            new CommonAlertConfigReader(currAlert, alertItem);
                            break;
                    }
                    break;
                }
            }
        }
    }
}
