/*
 * Holds one in-memory QBIdentityManagerRecord with the current user's primary and secondary sync
 * credentials, opaque tokens, IPP user IDs and user info. Caching calls fill the record and call
 * SaveToDB only when a company file manager is active; otherwise they set a byte in the
 * Module1.ezg() block. Opening a file loads a record only if none is cached. Closing one saves,
 * drops the record and clears the identity manager keys.
 */
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace DataSyncUtils
{
public partial class QBIdentityManagerCache
{
    /// <summary>
    /// Null until CacheSyncParameters creates a record; CompanyFileClosed, and ResetCache with no
    /// file open, set it back to null.
    /// </summary>
    private QBIdentityManagerRecord m_QIMCurrentUserRecord;

    public void CacheSyncParameters(string IPPUserID, Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials oAuthTokens, string opaqueToken)
    {
        unsafe
        {
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                // A fresh record replaces any previous one, so secondary values cached earlier are
                // lost and must be cached again afterwards.
                m_QIMCurrentUserRecord = null;
                m_QIMCurrentUserRecord = new QBIdentityManagerRecord();
                m_QIMCurrentUserRecord.Credentials = oAuthTokens;
                m_QIMCurrentUserRecord.OpaqueToken = opaqueToken;
                m_QIMCurrentUserRecord.IPPUserID = IPPUserID;

                companyInfoRetriever = new CompanyInformationRetriever();
                // With no active file manager nothing is saved, and the record stays only in
                // memory until a later save.
                if (companyInfoRetriever.GetActiveFileManager() == null)
                {
                    *((byte*)Module1.ezg() + 12) = 1;
                    return;
                }

                SaveToDB();
            }
            finally
            {
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }

    }

	 public void CacheSecondarySyncParameters(string IPPUserID, Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.OAuthCredentials oAuthTokens, string opaqueToken)
    {
        unsafe
        {
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                // Needs a record from CacheSyncParameters or a load; with none, this line throws
                // NullReferenceException.
                m_QIMCurrentUserRecord.SecondaryCredentials = oAuthTokens;
                m_QIMCurrentUserRecord.SecondaryOpaqueToken = opaqueToken;
                m_QIMCurrentUserRecord.SecondaryIPPUserID = IPPUserID;

                companyInfoRetriever = new CompanyInformationRetriever();
                if (companyInfoRetriever.GetActiveFileManager() == null)
                {
                    *((byte*)Module1.ezg() + 12) = 1;
                    return;
                }

                SaveToDB();
            }
            finally
            {
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }

    }

    public void SetIPPUserInfo(Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes.IPPUserInfo userInfo)
    {
        if (m_QIMCurrentUserRecord != null)
	        m_QIMCurrentUserRecord.UserInfo = userInfo;
    }

    public void ResetCache()
    {


        unsafe
        {
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                companyInfoRetriever = new CompanyInformationRetriever();
                // The record is cleared only when no file manager is active; with a file open the
                // cache is left untouched.
                if (companyInfoRetriever.GetActiveFileManager() == null)
                {
		    m_QIMCurrentUserRecord = null;
                    return;
                }
            }
            finally
            {
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }

    }
    public void CompanyFileOpened()
    {
        // Keeps a record cached while no file was open, instead of replacing it with the stored
        // one.
        if (m_QIMCurrentUserRecord == null)
            LoadRecordFromDB();
    }

    public void CompanyFileClosed()
    {

        CompanyInformationRetriever companyInfoRetriever = null;

        // Saves while the record is still set; the record is dropped only after the save returns.
        SaveToDB();

        m_QIMCurrentUserRecord = null;

        try
        {
            companyInfoRetriever = new CompanyInformationRetriever();
            companyInfoRetriever.ClearQIMKeys();
        }
        finally
        {
            if (companyInfoRetriever != null)
                companyInfoRetriever.Dispose();
        }

    }
    public void CompleteCacheForUnassociatedTokens()
    {
        SaveToDB();
    }

    public QBIdentityManagerRecord GetRecord()
    {
        return m_QIMCurrentUserRecord;
    }

    public bool IsLoaded()
    {
        return (null != m_QIMCurrentUserRecord) ? true : false;
    }

    public bool CacheUserAuthID(string AuthID)
    {
        if (null == m_QIMCurrentUserRecord)
            return false;

        if (null == m_QIMCurrentUserRecord.UserInfo)
            return false;

        // The first non-empty AuthId wins: a later call returns true without changing it, while a
        // missing record or missing user info gives false.
        if (!string.IsNullOrEmpty(m_QIMCurrentUserRecord.UserInfo.AuthId))
            return true;

        // Example: with AuthId empty and AuthID "a1", the info is rebuilt with "a1" and all other
        // fields copied; calling again with "b2" keeps "a1".
        m_QIMCurrentUserRecord.UserInfo = new IPPUserInfo(AuthID, m_QIMCurrentUserRecord.UserInfo.IsVerified, m_QIMCurrentUserRecord.UserInfo.ScreenName, m_QIMCurrentUserRecord.UserInfo.EmailId, m_QIMCurrentUserRecord.UserInfo.LoginId, m_QIMCurrentUserRecord.UserInfo.LastName, m_QIMCurrentUserRecord.UserInfo.FirstName, m_QIMCurrentUserRecord.UserInfo.ExternalAuth);

        return true;
    }

    /// <summary>
    /// Same rules as CacheUserAuthID, applied to SecondaryUserInfo.
    /// </summary>
    public bool CacheSecondaryUserAuthID(string AuthID)
    {
        if (null == m_QIMCurrentUserRecord)
            return false;

        if (null == m_QIMCurrentUserRecord.SecondaryUserInfo)
            return false;

        if (!string.IsNullOrEmpty(m_QIMCurrentUserRecord.SecondaryUserInfo.AuthId))
            return true;

        m_QIMCurrentUserRecord.SecondaryUserInfo = new IPPUserInfo(AuthID, m_QIMCurrentUserRecord.SecondaryUserInfo.IsVerified, m_QIMCurrentUserRecord.SecondaryUserInfo.ScreenName, m_QIMCurrentUserRecord.SecondaryUserInfo.EmailId, m_QIMCurrentUserRecord.SecondaryUserInfo.LoginId, m_QIMCurrentUserRecord.SecondaryUserInfo.LastName, m_QIMCurrentUserRecord.SecondaryUserInfo.FirstName, m_QIMCurrentUserRecord.SecondaryUserInfo.ExternalAuth);

        return true;
    }

}

}
