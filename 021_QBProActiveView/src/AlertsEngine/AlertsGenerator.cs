namespace QBProActiveView.AlertsEngine
{
    using System.Collections.Generic;
    using QBProActiveView.AlertTemplates;
    using QBProActiveView.DashBoard.ViewModel;

    /// <summary>
    /// Drives the maintenance alerts; the host tells it whether the company file is open in
    /// multi-user mode, which picks the severity of the memory alert. For a control it builds the
    /// display items of the alerts the host shows there.
    /// </summary>
    public class AlertsGenerator
    {
        private readonly List<string> _visibleAlerts;

        public AlertsGenerator(AlertsControl alertsControl, List<string> visibleAlerts)
        {
            AlertsControl = alertsControl;
            _visibleAlerts = visibleAlerts;
        }

        public static bool IsMultiUserMode { get; set; }

        public AlertsControl AlertsControl { get; }

        public DashboardViewModel GetDashboardViewModel()
        {
            return new DashboardViewModel(GetAlertItems());
        }

        /// <summary>
        /// One item per visible alert that the configuration holds, filled by its config reader.
        /// </summary>
        internal List<AlertTemplateItem> GetAlertItems()
        {
            var alertItems = new List<AlertTemplateItem>();
            foreach (string alert in _visibleAlerts)
            {
                var alertItem = new AlertTemplateItem();
                AlertReaderFactory.AssignAlertItem(alert, alertItem);
                if (alertItem.ID != null)
                {
                    alertItems.Add(alertItem);
                }
            }
            return alertItems;
        }
    }
}
