/*
 * Holds fixed string identifiers, one for each alert kind, as compile-time constants for code
 * within this assembly.
 */
namespace QBProActiveView.AlertTemplates
{
    internal static class AlertIDs
    {
        /// <summary>
        /// Each value is a lowercase snake_case key, and every comparison compiled against a
        /// constant picks up its value.
        /// </summary>
        public const string kstrQBMemoryUsageAlert = "qb_memory_usage";
        public const string kstrQBRecommendedMemoryAlert = "qb_recommended_memory";
        public const string kstrLowInstallDiskSpaceAlert = "low_install_disk_space";
        public const string kstrQBSyncAlert = "qb_sync_status";
        public const string kstrQBIDPAlert = "qb_olb_backup_status";
        public const string kstrQBConflictResolution = "qb_conflict_resolution";
        public const string kstrQBCriticalFixUpdate = "qb_critical_fixes_update_needed";
    }
}
