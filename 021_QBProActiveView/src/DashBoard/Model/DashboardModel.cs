namespace QBProActiveView.DashBoard.Model
{
    using System;
    using System.Collections.Generic;
    using QBProActiveView.AlertTemplates;

    /// <summary>
    /// The diagnostics dashboard's state, one per process.
    /// </summary>
    public class DashboardModel
    {
        private static readonly DashboardModel _dashboardModel = new DashboardModel();

        public static DashboardModel GetDashboardModel()
        {
            return _dashboardModel;
        }

        /// <summary>
        /// When the last sync started, as the conflict alert shows it.
        /// </summary>
        public string LastSyncStartTimeStamp { get; set; }

        public string ConflictMessage { get; private set; }
        public string ConflictToolUrl { get; private set; }
        public string ConflictToolText { get; private set; }
        public int ConflictLinkAction { get; private set; }
        public int ShowConflictTabIcon { get; private set; }

        /// <summary>
        /// The alerts the host shows on the dashboard, as of its last alert run.
        /// </summary>
        public List<string> VisibleAlerts { get; private set; } = new List<string>();

        public event EventHandler AlertsListRefreshed;

        /// <summary>
        /// A sync conflict, as the host reports it, is the dashboard's sync error.
        /// </summary>
        public string GetSyncError()
        {
            return ConflictMessage;
        }

        public string GetOnlineBackupError()
        {
            return IDPAlertConfigReader.GetOnlineBackupError();
        }

        public void SetConflictResolutionToolInfo(string conflictMessage, string conflictToolUrl, string conflictToolText, int linkAction, int showTabIcon)
        {
            ConflictMessage = conflictMessage;
            ConflictToolUrl = conflictToolUrl;
            ConflictToolText = conflictToolText;
            ConflictLinkAction = linkAction;
            ShowConflictTabIcon = showTabIcon;
        }

        public void RefreshAlertsListAfterQbProactiveProcess(List<string> visibleAlerts)
        {
            VisibleAlerts = visibleAlerts;
            AlertsListRefreshed?.Invoke(this, EventArgs.Empty);
        }
    }
}
