/*
 * Maps the maintenance alert configuration XML onto plain classes for XmlSerializer. Each public
 * field reads the child element of the same name. Each array reads a wrapper element named after
 * its field, which holds QBProActiveCallDriver or Alert items. Every value, thresholds and
 * intervals included, is kept as text, and an element absent from the XML leaves its field null.
 */
using System.Xml.Serialization;

namespace QBProActiveView.AlertTemplates
{
    /// <summary>
    /// The maintenance alert configuration: the root of the XML that the config file and the
    /// embedded defaults hold.
    /// </summary>
    [XmlRoot("QBProactive")]
    public class QBProactive
    {
        public string QBProActiveState;

        public string QBProActiveTriggerInterval;

        /// <summary>
        /// The wrapper element is QBProActiveCallDrivers, and each item inside it is named
        /// QBProActiveCallDriver.
        /// </summary>
        [XmlArrayItem("QBProActiveCallDriver")]
        public QBProactiveQBProActiveCallDriver[] QBProActiveCallDrivers;

        [XmlArrayItem("Alert")]
        public QBProactiveAlert[] QBProactiveAlerts;
    }

    /// <summary>
    /// A call driver groups alerts that one area of the product raises.
    /// </summary>
    public class QBProactiveQBProActiveCallDriver
    {
        public string ID;

        public string CallDriverState;

        /// <summary>
        /// Each Alert item under a driver's Alerts element is read as plain text, not as an alert
        /// definition.
        /// </summary>
        [XmlArrayItem("Alert")]
        public string[] Alerts;
    }

    /// <summary>
    /// One alert's definition: thresholds, dialog texts and actions.
    /// </summary>
    public class QBProactiveAlert
    {
        public string ID;
        public string AlertState;
        public string Threshold;
        public string MultiUserThreshold;
        public string SingleUserThreshold;
        public string DialogTitle;
        public string Type;
        public string MultiUserType;
        public string SingleUserType;
        public string Header;
        public string Body;
        public string BackupFailedHeader;
        public string BackupRetryHeader;
        public string BackupErrorHeader;
        public string BackupOneDayOldHeader;
        public string BackupDaysOldHeader;
        public string BackupTooOldHeader;
        public string BackupReLoginHeader;
        public string BackupExpiredHeader;
        public string BackupFailedBody;
        public string BackupRetryBody;
        public string BackupErrorBody;
        public string BackupOneDayOldBody;
        public string BackupDaysOldBody;
        public string BackupTooOldBody;
        public string BackupReLoginBody;
        public string BackupExpiredBody;
        /// <summary>
        /// CommonAlertConfigReader shows the link, the ignore button and the remind later button
        /// only when their text here is neither null nor empty.
        /// </summary>
        public string AdditionalContentLinkText;
        public string AdditionalContentLink;
        public string ActionButtonText;
        public string Action;
        public string OLBUOpenAction;
        public string OLBULoginAction;
        public string OLBUSetupAction;
        public string IgnoreBtnText;
        public string RemindLaterBtnText;
        public string RemindMeLaterInterval;
        public string DialogMinHeight;
    }
}
