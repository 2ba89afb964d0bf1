/*
 * Loads alert configuration from an external file and adapts individual alerts to runtime state.
 * AlertTemplateReader is a lazily created single instance. Its constructor gets a path from
 * FEATURESBRIDGE, Base64-decodes the file and deserializes it into a static QBProactive. Any
 * failure is logged and thrown out of Instance, which lets AlertReaderFactory fall back to
 * defaults. Each CommonAlertConfigReader subclass lets its base constructor run first, then
 * overwrites fields of the item: the last sync time, backup-state text and action, or the alert
 * type for the user mode.
 */
using System.Text;
using System.IO;
using System.Xml;
using ManagedCommon.Utils.Tracing;
using System;
using ManagedCommon.Utils;
using System.Xml.Serialization;



namespace QBProActiveView.AlertTemplates
{
    public class AlertTemplateReader : IAlertReader
    {
        private static AlertTemplateReader _alertTemplateReader;

        private static object _syncObject = new object();

        private XmlDocument _alertConfigXmlDoc = new XmlDocument();

        /// <summary>
        /// Re-read from FEATURESBRIDGE on every refresh, so a changed path takes effect on the next
        /// RefreshConfiguration.
        /// </summary>
        private static string _alertConfigurationPath;

        /// <summary>
        /// Shared parsed configuration. It keeps the result of the last successful refresh.
        /// </summary>
        private static QBProactive qbProActiveConfiguration;

        public static QBProactive QbProActiveConfiguration
        {
            get
            {
                return qbProActiveConfiguration;
            }
            set
            {
                qbProActiveConfiguration = value;
            }
        }

        public QBProactive GetProActiveConfiguration()
        {
            return QbProActiveConfiguration;
        }

        /// <summary>
        /// If RefreshConfiguration throws, construction fails and Instance stores nothing.
        /// </summary>
        private AlertTemplateReader()
        {
            RefreshConfiguration();
        }

        /// <summary>
        /// Double-checked creation under _syncObject. A failed construction is rethrown to the
        /// caller and leaves the field null, so every later call tries reading the file again until
        /// one succeeds.
        /// </summary>
        public static AlertTemplateReader Instance()
        {
            if (_alertTemplateReader == null)
            {
                lock (_syncObject)
                {
                    if (_alertTemplateReader == null)
                        try
                        {
                            _alertTemplateReader = new AlertTemplateReader();                            
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                }
            }

            return _alertTemplateReader;

        }
        /// <summary>
        /// The checks run in order: the path must be non-empty, the file must exist, and the
        /// content must decode and deserialize. Each failure is logged and thrown. The stored
        /// configuration is assigned only after decoding and parsing both succeed, so a failed
        /// refresh keeps the previous configuration.
        /// </summary>
        public void RefreshConfiguration()
        {
            _alertConfigurationPath = AlertsEngine.FEATURESBRIDGE.GetAlertConfigPath();
            if (String.IsNullOrEmpty(_alertConfigurationPath))
            {
                string errorMessage = "Maintenance alert configuration file path is NULL or empty.";
                TraceMessage.Error(errorMessage);
                throw new Exception(errorMessage);
            }

            if (!File.Exists(_alertConfigurationPath))
            {
                string errorMessage = "Maintenance alert configuration file doesn't exist.";
                TraceMessage.Error(errorMessage);
                throw new Exception(errorMessage);
            }
            try
            {
                //deserialize the Base64 encoded alert config xml as object
                byte[] encodedDataAsBytes = Convert.FromBase64String(File.ReadAllText(_alertConfigurationPath));
                // The file holds Base64 text. Content that is not valid Base64 makes
                // Convert.FromBase64String throw. The decoded bytes are read as text in the
                // platform default encoding and then deserialized.
                QbProActiveConfiguration = ManagedCommon.Utils.XmlParser.GetXmlDeserializedObject<QBProactive>(Encoding.Default.GetString(encodedDataAsBytes));
            }
            catch (Exception e)
            {
                // Only the stack trace is logged before the exception goes back to Instance and
                // the factory.
                TraceMessage.Error("RefreshConfiguration Error: " + e.StackTrace);
                throw e;
            }
        }
    }

    //For conflict resolution alerts
    internal class ConflictResolutionConfigReader : CommonAlertConfigReader
    {
        public ConflictResolutionConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
            : base(currAlert, alertItem)
        {
            // Runs after the base constructor, so it replaces whatever body that set. The {0} in
            // the configured body receives the dashboard model's last sync start time.
            alertItem.Body = string.Format(currAlert.Body, QBProActiveView.DashBoard.Model.DashboardModel.GetDashboardModel().LastSyncStartTimeStamp);
        }
    }
	//For IDP alerts
    internal class IDPAlertConfigReader : CommonAlertConfigReader
    {
        public IDPAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
            : base(currAlert, alertItem)
        {
            // Adjusts the item to the current backup state. The status text it returns is not used
            // on this path.
            GetOnlineBackupError(currAlert, alertItem);
        }

        /// <summary>
        /// Gives callers only the status text. The fresh alert and item pass the null guard and
        /// absorb the writes, and are then dropped.
        /// </summary>
        public static string GetOnlineBackupError()
        {
            return GetOnlineBackupError(new QBProactiveAlert(), new AlertTemplateItem());
        }

        private static string GetOnlineBackupError(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
        {
            string errMessage = string.Empty;

            // Guard for null inputs: nothing is changed and an empty message is returned.
            if (currAlert == null || alertItem == null)
            {
                return errMessage;
            }

            // The bridge's backup state value is cast to the dashboard BackupState enum so the
            // cases below can match it.
            QBProActiveView.DashBoard.Model.BackupState currentState = (QBProActiveView.DashBoard.Model.BackupState)QBProActiveView.AlertsEngine.FEATURESBRIDGE.GetBackupState();

            // The item is changed only when IDP is enabled or the subscription has expired (30
            // days or too long). Otherwise the base values stay and an empty message is returned.
            // Inside, the open action and generic header and body are set first, so states without
            // their own case show those.
            if (QBProActiveView.AlertsEngine.FEATURESBRIDGE.IsIDPEnabled() || currentState == QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_SubExpired_30Days || currentState == QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_SubExpired_TooLong)
            {
                alertItem.Action = currAlert.OLBUOpenAction;
                alertItem.Header = currAlert.Header;
                alertItem.Body = currAlert.Body;

                switch (currentState)
                {
                    // These states keep the generic open-backup text and action and return an
                    // empty message.
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_Unknown:                        
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_OK:                        
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_NoBackup:                       
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_SubExpired_TooLong:
                        break;
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_Failed:
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_FailedQBW:
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_RetriesFailed:                       
                        errMessage = "Last online backup failed";
                        alertItem.Header = currAlert.BackupFailedHeader;
                        alertItem.Body = currAlert.BackupFailedBody;
                        break;
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_Failed_Retrying:
                        errMessage = "Backup failed, retrying";
                        alertItem.Header = currAlert.BackupRetryHeader;
                        alertItem.Body = currAlert.BackupRetryBody;
                        break;
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_PartialSuccess:                        
                        errMessage = "Online backup had errors";
                        alertItem.Header = currAlert.BackupErrorHeader;
                        alertItem.Body = currAlert.BackupErrorBody;
                        break;
                    // For the cancelled variant only the last successful time counts. Plain
                    // BackupOld may fall back to the last attempted time.
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_BackupOld:
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_Cancelled_BackupOld:
                        DateTime backupTime = ReadOLBUBackupTimeRegSetting(currentState == QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_Cancelled_BackupOld);
                        if (backupTime != DateTime.MinValue)
                        {
                            // Days are counted between calendar dates. Example: today the 10th and
                            // backup on the 7th gives 3, which goes into the {0} templates as "3
                            // days old". A backup on the 9th gives 1 and uses the one-day text.
                            // Any other count, including 0, uses the {0} templates.
                            TimeSpan timeDiff = DateTime.Today.Date - backupTime.Date;
                            int days = timeDiff.Days;
                            if (timeDiff.Hours > 12)
                            {                                
                                days 	++;
                            }
                            if (days == 1)
                            {
                                errMessage = string.Format("Last backup a day old");
                                alertItem.Header = currAlert.BackupOneDayOldHeader;
                                alertItem.Body = currAlert.BackupOneDayOldBody;
                            }
                            else
                            {
                                errMessage = string.Format("Last backup {0} days old", days);
                                alertItem.Header = string.Format(currAlert.BackupDaysOldHeader, days);
                                alertItem.Body = string.Format(currAlert.BackupDaysOldBody, days);
                            }
                        }
                        else
                        {
                            // No readable backup time was found, so the too-old text is shown.
                            errMessage = "Last online backup too old";
                            alertItem.Header = currAlert.BackupTooOldHeader;
                            alertItem.Body = currAlert.BackupTooOldBody;
                        }                        
                        break;
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_TokensExpired:
                        errMessage = "Backup re-login required";
                        alertItem.Header = currAlert.BackupReLoginHeader;
                        alertItem.Body = currAlert.BackupReLoginBody;
                        // For expired tokens the button opens the login action instead of the
                        // backup program.
                        alertItem.Action = currAlert.OLBULoginAction;
                        break;
                    case QBProActiveView.DashBoard.Model.BackupState.BUS_IDP_SubExpired_30Days:                        
                        errMessage = "Online backup expired";
                        alertItem.Header = currAlert.BackupExpiredHeader;
                        alertItem.Body = currAlert.BackupExpiredBody;
                        // For a subscription that expired within 30 days the action is setup. The
                        // TooLong expiry keeps the defaults above.
                        alertItem.Action = currAlert.OLBUSetupAction;
                        break;

                    default:
                        break;
                }

            }
            return errMessage;
        }


        /// <summary>
        /// Reads the backup program's key under the current user. LastSuccessfulBackupTime is
        /// preferred. When successfulTimeOnly is false and that value is empty, LastBackupTime is
        /// used. Any failure, such as an absent key, a non-string value or text DateTime.Parse
        /// rejects, is logged and returns MinValue, which callers treat as no time.
        /// </summary>
        private static DateTime ReadOLBUBackupTimeRegSetting(bool successfulTimeOnly)
        {
            DateTime backupTime = DateTime.MinValue;
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Intuit\IntuitDataProtect");
                string timeStr = (string)key.GetValue("LastSuccessfulBackupTime");
                if (!successfulTimeOnly && (String.IsNullOrEmpty(timeStr)))
                {
                    timeStr = (string)key.GetValue("LastBackupTime");
                }
                if (!string.IsNullOrEmpty(timeStr))
                {
                    backupTime = DateTime.Parse(timeStr);
                }

            }
            catch (Exception ex)
            {
                TraceMessage.Error("Error in ReadOLBUBackupTimeRegSetting Method:" + ex);
            }
            // The catch does not rethrow, so the key is closed on both the success path and the
            // failure path.
            if (key != null)
                key.Close();
            return backupTime;
        }
    }

    internal class QBRecMemoryAlertConfigReader : CommonAlertConfigReader
    {
        /// <summary>
        /// The single-user type is the default. Multi-user mode replaces it. With the built-in
        /// configuration, that means NonCritical for single user and Critical for multi-user.
        /// </summary>
        public QBRecMemoryAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
            : base(currAlert, alertItem)
        {
            alertItem.Type = currAlert.SingleUserType;

            if (AlertsEngine.AlertsGenerator.IsMultiUserMode)
            {
                alertItem.Type = currAlert.MultiUserType;
            }
        }
    }
}
