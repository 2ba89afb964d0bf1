namespace LeftNavigationPane.AlertsAndNotifications.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public static class AlertsAndNotificationsFactory
    {
        private static readonly AlertsAndNotificationsOperations _operations = new AlertsAndNotificationsOperations();

        public static AlertsAndNotificationsOperations GetAlertsAndNotificationsOperations()
        {
            return _operations;
        }
    }

    /// <summary>
    /// The alerts pane's data: the due transactions and to-dos the host hands over, today's date, the
    /// maintenance badges and the conflict resolution tool's link.
    /// </summary>
    public class AlertsAndNotificationsOperations
    {
        public List<QBTransaction> Transactions { get; } = new List<QBTransaction>();

        public DateTime Today { get; private set; } = DateTime.Today;

        public string ReminderPreferencesXml { get; private set; }

        public bool IsMaintenanceAlertAvailable { get; private set; }

        public bool IsUrgentAlertAvailable { get; private set; }

        public string ConflictMessage { get; private set; }
        public string ConflictToolUrl { get; private set; }
        public string ConflictToolText { get; private set; }
        public int ConflictLinkAction { get; private set; }
        public int ShowConflictTabIcon { get; private set; }

        public event EventHandler ConflictResolutionToolLaunched;

        /// <summary>
        /// Takes the host's date in the yyyy-MM-dd form the transactions use; false leaves the date
        /// as it was.
        /// </summary>
        public bool SetDateToday(string todayDate)
        {
            DateTime today;
            if (!DateTime.TryParseExact(todayDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out today))
            {
                return false;
            }
            Today = today;
            return true;
        }

        /// <summary>
        /// Adds a valid transaction the pane does not hold yet (same type and id).
        /// </summary>
        public bool Add(QBTransaction transaction)
        {
            if (!transaction.IsValid || Transactions.Contains(transaction))
            {
                return false;
            }
            Transactions.Add(transaction);
            return true;
        }

        public bool Update(QBTransaction transaction)
        {
            int index = Transactions.IndexOf(transaction);
            if (index < 0)
            {
                return false;
            }
            Transactions[index] = transaction;
            return true;
        }

        public bool Delete(QBTransaction transaction)
        {
            return Transactions.Remove(transaction);
        }

        public void RemoveAll()
        {
            Transactions.Clear();
        }

        public void SetConflictResolutionToolInfo(string conflictMessage, string conflictToolUrl, string conflictToolText, int linkAction, int showTabIcon)
        {
            ConflictMessage = conflictMessage;
            ConflictToolUrl = conflictToolUrl;
            ConflictToolText = conflictToolText;
            ConflictLinkAction = linkAction;
            ShowConflictTabIcon = showTabIcon;
        }

        public void FetchTxListReminderCount(string xmlReminderPref)
        {
            ReminderPreferencesXml = xmlReminderPref;
        }

        /// <summary>
        /// The company file is about to close, so its transactions leave the pane.
        /// </summary>
        public void DataAboutToCloseSystem()
        {
            RemoveAll();
        }

        public void SetMaintenanceAlertErrorBadge(bool isMaintenanceAlertAvailable, bool isUrgentAlertAvailable)
        {
            IsMaintenanceAlertAvailable = isMaintenanceAlertAvailable;
            IsUrgentAlertAvailable = isUrgentAlertAvailable;
        }

        public void LaunchConflictResolutionToolFromOutside()
        {
            ConflictResolutionToolLaunched?.Invoke(this, EventArgs.Empty);
        }
    }
}
