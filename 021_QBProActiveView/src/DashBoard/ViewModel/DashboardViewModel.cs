/*
 * Holds the dashboard's alert items. Each time the shared DashboardModel raises
 * AlertsListRefreshed, it rebuilds them from that model's visible alerts and then raises
 * AlertsChanged.
 */
namespace QBProActiveView.DashBoard.ViewModel
{
    using System;
    using System.Collections.Generic;
    using QBProActiveView.AlertsEngine;
    using QBProActiveView.AlertTemplates;
    using QBProActiveView.DashBoard.Model;

    /// <summary>
    /// The dashboard's alert items; rebuilt whenever the model's alert list is refreshed.
    /// </summary>
    public class DashboardViewModel
    {
        public DashboardViewModel(List<AlertTemplateItem> alerts)
        {
            Alerts = alerts;
            DashboardModel.GetDashboardModel().AlertsListRefreshed += OnAlertsListRefreshed;
        }

        public List<AlertTemplateItem> Alerts { get; private set; }

        public event EventHandler AlertsChanged;

        private void OnAlertsListRefreshed(object sender, EventArgs e)
        {
            Alerts = new AlertsGenerator(AlertsControl.DashboardControl, DashboardModel.GetDashboardModel().VisibleAlerts).GetAlertItems();
            // This is raised after Alerts is replaced, so handlers read the rebuilt list; items
            // whose ID stays null are left out of that list.
            AlertsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
