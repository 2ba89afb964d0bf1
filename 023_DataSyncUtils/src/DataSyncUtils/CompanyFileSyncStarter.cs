/*
 * Keeps one shared instance that stores OAuth credentials and a realm ID and later starts
 * company-file setup in the sync service with them. SetSyncParameters must run before
 * StartSetupForCompanyFileNow. That method rejects missing values, reads the open company's name
 * through QBInformation and reads the upgrade flag through a short-lived
 * CompanyInformationRetriever. It then passes either the upgrade flow name or an empty string to
 * SyncManagerClient.StartCompanyFileSetup.
 */
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace DataSyncUtils
{
    public class CompanyFileSyncStarter
    {
        private unsafe CompanyFileEventsReceiver* m_pFileEventsReceiver;
        private Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials m_oAuthTokens;
        private string m_realmID;

        CompanyFileSyncStarter()
        {
            unsafe
            {
                m_pFileEventsReceiver = null;
            }
        }

        /// <summary>
        /// Stores the values as given; a null credential object or an empty realm is only rejected
        /// when setup starts.
        /// </summary>
        public void SetSyncParameters(Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials creds, string realmID)
        {
            m_oAuthTokens = creds;
            m_realmID = realmID;
        }

        /// <summary>
        /// Hands the stored realm ID and tokens to the sync service for the open company file, in the
        /// upgrade flow when the file is marked for it. Throws when the parameters are missing or no
        /// company file is open.
        /// </summary>
        public void StartSetupForCompanyFileNow()
        {
            if (m_oAuthTokens == null || string.IsNullOrEmpty(m_realmID))
                throw new System.InvalidOperationException("Sync parameters are not set");
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                companyInfoRetriever = new CompanyInformationRetriever();
                string companyName = QBInformation.GetCurrentCompanyName();
                if (companyName == null)
                    throw new System.InvalidOperationException("No company file is open");
                // Example: UpgradeFlag stored as "1" gives the flow "FileUpgrade", while "0" or no
                // value gives an empty flow.
                string flow = companyInfoRetriever.IsUpgradeFlagSetInCFSysInfo() ? UPGRADEFLOW : string.Empty;
                Intuit.IntuitSyncManager.SyncManagerClientLib.SyncManagerClient.StartCompanyFileSetup(companyName, m_realmID, m_oAuthTokens, flow);
            }
            finally
            {
                // Runs even when the name lookup or the service call throws.
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }

        static readonly CompanyFileSyncStarter m_instance = new CompanyFileSyncStarter();

        public static CompanyFileSyncStarter Instance()
        {
            return m_instance;
        }

        static readonly string UPGRADEFLOW = "FileUpgrade";

    }
}
