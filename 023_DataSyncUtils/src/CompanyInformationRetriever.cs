using System;
using System.Xml.Serialization;

/// <summary>
/// Captures the active file manager pointer once, when it is constructed. Dispose releases nothing
/// that the class itself owns.
/// </summary>
class CompanyInformationRetriever:IDisposable
{
    unsafe DBMgr.IDBFileMgr* m_pFileMgr = null;
    unsafe public CompanyInformationRetriever()
    {
        m_pFileMgr = Module1.fek();
    }
    private void ReleaseResources()
    {
    }
   public ushort GetCurrentLoggedinQBUserID()
    {
       return Module1.GetCurrentUserID();
    }
    /// <summary>
    /// Returns the pointer captured at construction. Null means no company file was open at that
    /// moment.
    /// </summary>
    unsafe public DBMgr.IDBFileMgr* GetActiveFileManager()
    {
        return m_pFileMgr;
    }
    public void ClearQIMKeys()
    {
        Module1.ClearKeysOfQBIdentityManager();
    }
    /// <summary>
    /// Marks the open company file as being in the upgrade flow (or clears the mark); with no file
    /// open there is nothing to mark.
    /// </summary>
    unsafe public void SetUpgradeFlagInCFSysInfo(bool bUpgrade)
    {
        if (m_pFileMgr != null)
            DBMgr.IDBFileMgr.SetSysInfo(m_pFileMgr, UPGRADE_FLAG, bUpgrade ? "1" : "0");
    }
    unsafe public bool IsUpgradeFlagSetInCFSysInfo()
    {
        return m_pFileMgr != null && DBMgr.IDBFileMgr.GetSysInfo(m_pFileMgr, UPGRADE_FLAG) == "1";
    }
    const string UPGRADE_FLAG = "UpgradeFlag";
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            ReleaseResources();
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    static int CRYPT_BUF_SIZE = 4096;

}
