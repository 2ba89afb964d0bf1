/*
 * Supplies a built-in alert configuration, parsed from an embedded XML string, for use when no
 * configuration file can be loaded. Instance lazily creates one object, and its constructor parses
 * the string into a static QBProactive. GetProActiveConfiguration and the static property both
 * return that same object. The XML holds the global on/off state, the trigger interval,
 * call-driver groups that list alert IDs, and the text, thresholds and actions for each alert. The
 * alert config readers later copy those values into display items.
 */
using System;
using ManagedCommon.Utils.Tracing;
namespace QBProActiveView.AlertTemplates
{
    /// <summary>
    /// Contract shared by the file-based reader and the built-in defaults reader.
    /// GetProActiveConfiguration returns the last parsed configuration. RefreshConfiguration parses
    /// it again from its source.
    /// </summary>
    public interface IAlertReader
    {
        QBProactive GetProActiveConfiguration();
        /// <summary>
        /// Replaces the stored configuration. Callers holding the old object keep it, so they must
        /// call GetProActiveConfiguration again to see the new one.
        /// </summary>
        void RefreshConfiguration();
    }
    class AlertDefaultsReader : IAlertReader
    {
        /// <summary>
        /// The single instance. It stays null until Instance first succeeds in building one.
        /// </summary>
        private static AlertDefaultsReader _alertDefaultReader = null;
        /// <summary>
        /// Parsed configuration, stored statically and shared by every caller of this class. It is
        /// a separate field from AlertTemplateReader's, so which reader the factory picked decides
        /// which object callers see.
        /// </summary>
        private static QBProactive qbProActiveConfiguration;
        /// <summary>
        /// Lock used only by Instance so that two racing threads build at most one instance.
        /// </summary>
        private static object _syncObject = new object();

        /// <summary>
        /// The setter lets outside code swap in another configuration. It stays in effect until
        /// RefreshConfiguration parses the embedded string again and overwrites it.
        /// </summary>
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

        /// <summary>
        /// Returns the stored object without parsing again on each call. A caller that wants the
        /// embedded values restored calls RefreshConfiguration first.
        /// </summary>
        public QBProactive GetProActiveConfiguration()
        {
            return QbProActiveConfiguration;
        }

        /// <summary>
        /// The constructor is private, so only Instance creates objects. Parsing here means the
        /// configuration is already loaded when Instance returns.
        /// </summary>
        private AlertDefaultsReader()
        {
            RefreshConfiguration();
        }

        /// <summary>
        /// The embedded string never changes, so each refresh gives the same content as a new
        /// object and discards anything assigned through the setter. Exceptions from the parser are
        /// not caught here.
        /// </summary>
        public void RefreshConfiguration()
        {
            //deserialize the alert template xml as object
            qbProActiveConfiguration = ManagedCommon.Utils.XmlParser.GetXmlDeserializedObject<QBProactive>(proActiveConfiguration);
        }

        /// <summary>
        /// Double-checked creation. The outer null test avoids taking the lock once the instance
        /// exists. The inner test stops a second thread that passed the outer test from building
        /// another one. If the constructor throws, the field stays null and the next call tries
        /// again.
        /// </summary>
        public static AlertDefaultsReader Instance()
        {
            if (_alertDefaultReader == null)
            {
                lock (_syncObject)
                {
                    if (_alertDefaultReader == null)
                        _alertDefaultReader = new AlertDefaultsReader();
                }
            }
            return _alertDefaultReader;

        }


        /// <summary>
        /// Built-in configuration. Per its comments, the trigger interval is in minutes, the
        /// memory-usage threshold is in KB, the recommended-memory thresholds are in MB with
        /// separate multi-user and single-user values, and the disk threshold is a percentage of
        /// free space. A call driver can be switched off and have an empty Alerts list. The
        /// conflict-resolution body has a {0} slot that ConflictResolutionConfigReader fills. The
        /// backup alert carries per-state header/body variants and three actions that
        /// IDPAlertConfigReader chooses between. Element names must match what QBProactive
        /// deserializes.
        /// </summary>
        private static string proActiveConfiguration = @"<?xml version=""1.0""?>
<QBProactive>
  <QBProActiveState>on</QBProActiveState>
  <!-- Trigger Interval is in Minutes -->
  <QBProActiveTriggerInterval>720</QBProActiveTriggerInterval>
  <!-- Call Driver Details -->
  <QBProActiveCallDrivers>
    <QBProActiveCallDriver>
      <ID>performance</ID>
      <CallDriverState>on</CallDriverState>
      <Alerts>
        <Alert>qb_memory_usage</Alert>
        <Alert>qb_recommended_memory</Alert>
        <Alert>low_install_disk_space</Alert>
      </Alerts>
    </QBProActiveCallDriver>
    <QBProActiveCallDriver>
      <ID>hosting</ID>
      <CallDriverState>off</CallDriverState>
      <Alerts>
      </Alerts>
    </QBProActiveCallDriver>
	<QBProActiveCallDriver>
      <ID>sync_idp</ID>
      <CallDriverState>on</CallDriverState>
      <Alerts>
		<Alert>qb_sync_status</Alert>
		<Alert>qb_conflict_resolution</Alert>
		<Alert>qb_olb_backup_status</Alert>
      </Alerts>
    </QBProActiveCallDriver>
  </QBProActiveCallDrivers>
  <!-- Alerts Description -->
  <QBProactiveAlerts>
    <Alert>
      <ID>qb_memory_usage</ID>
      <AlertState>on</AlertState>
      <!-- The threshold is in KB. If usage is more than the below threshold, the alert will be triggered -->
      <Threshold>900000</Threshold>
      <DialogTitle>Please Restart FenriVex</DialogTitle>
      <Type>Critical</Type>
      <Header>Want FenriVex to work faster? Try restarting.</Header>
      <Body>FenriVex is running slowly and needs to be restarted. Click 'Restart FenriVex' to restart now.</Body>
      <AdditionalContentLink></AdditionalContentLink>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <ActionButtonText>Restart FenriVex</ActionButtonText>
      <Action>qbw:qb_memory_usage</Action>
      <IgnoreBtnText>Ignore</IgnoreBtnText>
      <RemindLaterBtnText>Remind me later</RemindLaterBtnText>
      <RemindMeLaterInterval>12</RemindMeLaterInterval>
      <DialogMinHeight>165</DialogMinHeight>
      <ShowPopup>yes</ShowPopup>
    </Alert>
    <Alert>
      <ID>qb_recommended_memory</ID>
      <AlertState>on</AlertState>
      <!-- The threshold is in MB. If installed memory is less than the below threshold, the alert will be triggered -->
      <MultiUserThreshold>2000</MultiUserThreshold>
      <SingleUserThreshold>1000</SingleUserThreshold>
      <DialogTitle>Maintenance Alert</DialogTitle>
      <MultiUserType>Critical</MultiUserType>
      <SingleUserType>NonCritical</SingleUserType>
      <Header>Want FenriVex to work faster? Install more memory.</Header>
      <Body>FenriVex doesn't have enough memory to work effectively. Click 'Learn More' to find out what you can do.</Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Learn More</ActionButtonText>
      <Action>http://support.example/Support/Articles/HOW20420</Action>
      <IgnoreBtnText>Cancel</IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval>12</RemindMeLaterInterval>
      <DialogMinHeight>165</DialogMinHeight>
      <ShowPopup>yes</ShowPopup>
    </Alert>
    <Alert>
      <ID>low_install_disk_space</ID>
      <AlertState>on</AlertState>
      <!-- The threshold is in % percentage. If the available system drive space is less than the below threshold, the alert will be triggered -->
      <Threshold>15</Threshold>
      <DialogTitle>Maintenance Alert</DialogTitle>
      <Type>Critical</Type>
      <Header>Want FenriVex to work faster? Free some hard drive space.</Header>
      <Body>FenriVex is running slowly because your hard drive doesn't have enough free space. Click 'Learn More' to find out what you can do.</Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Learn More</ActionButtonText>
      <Action>http://support.example/Support/Articles/HOW20421</Action>
      <IgnoreBtnText>Ignore</IgnoreBtnText>
      <RemindLaterBtnText>Remind me later</RemindLaterBtnText>
      <RemindMeLaterInterval>12</RemindMeLaterInterval>
      <DialogMinHeight>165</DialogMinHeight>
      <ShowPopup>yes</ShowPopup>
    </Alert>
	<Alert>
      <ID>qb_sync_status</ID>
      <AlertState>on</AlertState>
      <Threshold></Threshold>
      <DialogTitle></DialogTitle>
      <Type>Critical</Type>
      <Header>Last Sync Failed.</Header>
      <Body></Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Open Sync Manager</ActionButtonText>
      <Action>qbw:syncmgr_shortcut?CmdType=SyncStatus</Action>
      <IgnoreBtnText></IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval></RemindMeLaterInterval>
      <DialogMinHeight></DialogMinHeight>
      <ShowPopup></ShowPopup>
    </Alert>
	<Alert>
      <ID>qb_conflict_resolution</ID>
      <AlertState>on</AlertState>
      <Threshold></Threshold>
      <DialogTitle></DialogTitle>
      <Type>Critical</Type>
      <Header>Problem syncing.</Header>
      <Body>Sync-related issues were detected during the last sync {0}. Click Troubleshoot to see and resolve the issues.</Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Troubleshoot</ActionButtonText>
      <Action>qbw:open_conflict_res_tool</Action>
      <IgnoreBtnText></IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval></RemindMeLaterInterval>
      <DialogMinHeight></DialogMinHeight>
      <ShowPopup></ShowPopup>
    </Alert>
	<Alert>
      <ID>qb_olb_backup_status</ID>
      <AlertState>on</AlertState>
      <Threshold></Threshold>
      <DialogTitle></DialogTitle>
      <Type>Critical</Type>
	  <Header>Open Online backup.</Header>
      <BackupFailedHeader>Last attempted online backup failed.</BackupFailedHeader>
	  <BackupRetryHeader>Last online backup failed, automatically retrying.</BackupRetryHeader>
	  <BackupErrorHeader>Last attempted online backup had errors.</BackupErrorHeader>
	  <BackupOneDayOldHeader>Last backup a day old.</BackupOneDayOldHeader>
	  <BackupDaysOldHeader>Last backup {0} days old.</BackupDaysOldHeader>
	  <BackupTooOldHeader>Last online backup over 72 hours old.</BackupTooOldHeader>
	  <BackupReLoginHeader>Backup credentials expired. Re-login required.</BackupReLoginHeader>
	  <BackupExpiredHeader>Online backup subscription expired.</BackupExpiredHeader>	  
	  <Body>Open your online backup program.</Body>
      <BackupFailedBody>Last attempted online backup failed. Check your backup status for additional information.</BackupFailedBody>
	  <BackupRetryBody>Last online backup attempt failed.  This may be due to network reasons. A backup has been automatically rescheduled to try again.</BackupRetryBody>
	  <BackupErrorBody>Last attempted online backup had errors. Check your backup status for additional information.</BackupErrorBody>
	  <BackupOneDayOldBody>Your last successful online backup is over a day old. We recommend you backup your data soon to protect your latest changes.</BackupOneDayOldBody>
	  <BackupDaysOldBody>Your last successful online backup is {0} days old. We recommend you backup your data soon to protect your latest changes.</BackupDaysOldBody>
	  <BackupTooOldBody>Your last successful online backup is very old. We recommend you backup your data soon to protect your latest changes.</BackupTooOldBody>
	  <BackupReLoginBody>Your online backup session has expired. Login again to re-establish daily backups.</BackupReLoginBody>
	  <BackupExpiredBody>Your subscription to the Data Protect online backup service has expired or cancelled within the last 30 days. Reactivating the service now will recover from where your last backup left off.</BackupExpiredBody>	  
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Open Online Backup</ActionButtonText>	  
      <OLBUOpenActionButtonText>Open Online Backup</OLBUOpenActionButtonText>
      <OLBULoginActionButtonText>Login to Online Backup</OLBULoginActionButtonText>
      <OLBUSetupActionButtonText>Setup Online Backup</OLBUSetupActionButtonText>
	  <Action>qbw:olbu_openolbu</Action>
      <OLBUOpenAction>qbw:olbu_openolbu</OLBUOpenAction>
	  <OLBULoginAction>qbw:olbu_login</OLBULoginAction>
	  <OLBUSetupAction>qbw:olbu_setup</OLBUSetupAction>
      <IgnoreBtnText></IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval></RemindMeLaterInterval>
      <DialogMinHeight></DialogMinHeight>
      <ShowPopup></ShowPopup>
    </Alert>
  </QBProactiveAlerts>
</QBProactive>";
       
    }
}
