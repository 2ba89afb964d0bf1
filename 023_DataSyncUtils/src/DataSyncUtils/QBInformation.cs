/*
 * Static helpers that each open a short-lived CompanyInformationRetriever and dispose it in a
 * finally block: SetUpgradeFlow writes the open company file's upgrade flag and
 * GetCurrentCompanyName reads its name.
 */
namespace DataSyncUtils
{
    public class QBInformation
    {
        /// <summary>
        /// Writes "1" or "0"; with no company file open the call does nothing, and the value is not
        /// kept for a later file.
        /// </summary>
        public static void SetUpgradeFlow(bool bUpgrade)
        {
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                companyInfoRetriever = new CompanyInformationRetriever();
                companyInfoRetriever.SetUpgradeFlagInCFSysInfo(bUpgrade);
            }
            finally
            {
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }

        /// <summary>
        /// The name of the open company file, or null when none is open.
        /// </summary>
        public static string GetCurrentCompanyName()
        {
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                companyInfoRetriever = new CompanyInformationRetriever();
                unsafe
                {
                    DBMgr.IDBFileMgr* fileMgr = companyInfoRetriever.GetActiveFileManager();
                    // This null result is what lets CompanyFileSyncStarter report that no file is
                    // open.
                    return fileMgr == null ? null : DBMgr.IDBFileMgr.GetCompanyName(fileMgr);
                }
            }
            finally
            {
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }
    }
}
