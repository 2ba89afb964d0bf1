namespace QBCalendar.Model
{
    /// <summary>
    /// A transaction or to-do on the calendar: the same item, with the same rules, as the left pane's
    /// alerts transaction.
    /// </summary>
    public class QBTransaction : LeftNavigationPane.AlertsAndNotifications.Model.QBTransaction
    {
    }
}
