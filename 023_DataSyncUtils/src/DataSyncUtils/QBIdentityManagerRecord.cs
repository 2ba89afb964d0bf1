/*
 * Plain data holder for one user's sync identity, kept as two parallel sets, primary and
 * secondary. Each set has OAuth credentials, an opaque token, an IPP user ID and user info, and
 * the record also carries an integer conditionStatus. QBIdentityManagerCache fills one record for
 * the current user and replaces or updates its fields. Every property reads and writes its backing
 * field directly, with no checks.
 */
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace DataSyncUtils
{
public class QBIdentityManagerRecord
{
        private Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials m_oAuthTokens;
        public Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials Credentials
        {
            get
            {
                return m_oAuthTokens ;
            }
            set
            {
                m_oAuthTokens = value;
            }
        }

        private string m_opaqueToken;
        public string OpaqueToken
        {
            get
            {
                return m_opaqueToken;
            }
            set
            {
                m_opaqueToken = value;
            }
        }

        private string m_IPPUserID;
        public string IPPUserID
        {
            get
            {
                return m_IPPUserID;
            }
            set
            {
                m_IPPUserID = value;
            }
        }
        /// <summary>
        /// May be null, in which case QBIdentityManagerCache.CacheUserAuthID returns false and
        /// leaves it unset.
        /// </summary>
        private Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.IPPUserInfo m_UserInfo;
        public Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.IPPUserInfo UserInfo
        {
            get 
            {
                return m_UserInfo; 
            }
            set
            {
                m_UserInfo = value;
            }
        }

		/// <summary>
		/// The secondary set mirrors the primary one field for field and is filled separately by
		/// CacheSecondarySyncParameters.
		/// </summary>
		private Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials m_SecondaryoAuthTokens;
        public Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials SecondaryCredentials
        {
            get
            {
                return m_SecondaryoAuthTokens;
            }
            set
            {
                m_SecondaryoAuthTokens = value;
            }
        }

        private string m_SecondaryopaqueToken;
        public string SecondaryOpaqueToken
        {
            get
            {
                return m_SecondaryopaqueToken;
            }
            set
            {
                m_SecondaryopaqueToken = value;
            }
        }

        private string m_SecondaryIPPUserID;
        public string SecondaryIPPUserID
        {
            get
            {
                return m_SecondaryIPPUserID;
            }
            set
            {
                m_SecondaryIPPUserID = value;
            }
        }
        /// <summary>
        /// Checked by CacheSecondaryUserAuthID, which returns false while it is null.
        /// </summary>
        private Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.IPPUserInfo m_SecondaryUserInfo;
        public Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.IPPUserInfo SecondaryUserInfo
        {
            get
            {
                return m_SecondaryUserInfo;
            }
            set
            {
                m_SecondaryUserInfo = value;
            }
        }

		/// <summary>
		/// Not set in the constructor, so a new record starts with 0.
		/// </summary>
		private int m_conditionStatus;
        public int conditionStatus
        {
            get { return m_conditionStatus; }
            set { m_conditionStatus = value; }
        }
        /// <summary>
        /// Strings start empty and object references start null, so a fresh record has no
        /// credentials or user info; the setters can still store null strings later.
        /// </summary>
        public QBIdentityManagerRecord()
        {
            m_oAuthTokens = null;
            m_opaqueToken = string.Empty;
            m_IPPUserID = string.Empty;
            m_UserInfo = null;

            m_SecondaryoAuthTokens = null;
            m_SecondaryopaqueToken = string.Empty;
            m_SecondaryIPPUserID = string.Empty;
            m_SecondaryUserInfo = null;
        }
}


}
