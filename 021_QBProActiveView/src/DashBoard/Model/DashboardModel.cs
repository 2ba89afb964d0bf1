namespace QBProActiveView.DashBoard.Model
{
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
    }
}
