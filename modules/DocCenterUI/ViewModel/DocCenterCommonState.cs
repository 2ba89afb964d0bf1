namespace DocCenterUI.ViewModel
{
    /// <summary>
    /// What the Doc Center's windows share: the recommendation panel, the sign-in and document
    /// management switches and the progress of a document migration.
    /// </summary>
    public class DocCenterCommonState
    {
        private static readonly DocCenterCommonState _instance = new DocCenterCommonState();

        public static DocCenterCommonState Instance
        {
            get { return _instance; }
        }

        public DocRecommendation DocRecommendations { get; } = new DocRecommendation();

        public bool IsRecommendationEnabled { get; set; }
        public string ShowWindow { get; set; }
        public string IsSignInVisible { get; set; }
        public string MigrationStatusBarText { get; set; }
        public string MigrationCurrentFile { get; set; }
        public string MigrationProgressTotalFileCount { get; set; }
        public string MigrationFilesFailedCount { get; set; }
        public string MigrationProgressPercentageBytes { get; set; }
        public bool IsDocManActive { get; set; }
        public bool ShowOnlineAddAndScan { get; set; }
        public bool IsFilesMissingEnabled { get; set; }

        /// <summary>
        /// Ends a session: the switches go back off and the migration progress is dropped. The
        /// recommendation panel stays the same object, since the host holds it.
        /// </summary>
        public void CleanUp()
        {
            IsRecommendationEnabled = false;
            ShowWindow = null;
            IsSignInVisible = null;
            MigrationStatusBarText = null;
            MigrationCurrentFile = null;
            MigrationProgressTotalFileCount = null;
            MigrationFilesFailedCount = null;
            MigrationProgressPercentageBytes = null;
            IsDocManActive = false;
            ShowOnlineAddAndScan = false;
            IsFilesMissingEnabled = false;
        }
    }
}
