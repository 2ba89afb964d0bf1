/*
 * Distinguishes two alert controls: the normal alerts control and the dashboard control.
 */
using System.Windows;
using System.Windows.Controls;

namespace QBProActiveView.AlertsEngine
{
    public enum AlertsControl { NormalAlertsControl, DashboardControl}
}
