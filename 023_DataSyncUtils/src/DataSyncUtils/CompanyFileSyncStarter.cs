using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace DataSyncUtils
{
    public class CompanyFileSyncStarter
    {
        private unsafe CompanyFileEventsReceiver* m_pFileEventsReceiver;
        private Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials m_oAuthTokens;
        private string m_realmID;

        /// <summary>
        /// The constructor is private, so the only instance is the one created by the static field
        /// below.
        /// </summary>
        CompanyFileSyncStarter()
        {
            unsafe
            {
                m_pFileEventsReceiver = null;
            }
        }

        /// <summary>
        /// Overwrites the stored credentials and realm ID together. Nothing is copied here; the
        /// caller's credentials object is kept by reference.
        /// </summary>
        public void SetSyncParameters(Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials creds, string realmID)
        {
            m_oAuthTokens = creds;
            m_realmID = realmID;
        }

        static readonly CompanyFileSyncStarter m_instance = new CompanyFileSyncStarter();

        public static CompanyFileSyncStarter Instance()
        {
            return m_instance;
        }

        static readonly string UPGRADEFLOW = "FileUpgrade";

    }
}
