/*
 * Stores the cache's current user record, m_QIMCurrentUserRecord, as one XML element in the open
 * company file's system info, and reads it back. SaveToDB builds the element with the ToXml
 * overloads, and LoadRecordFromDB rebuilds the record with CredentialsFromXml and UserInfoFromXml,
 * so the names written and the names read must match. Both reach the file through a
 * CompanyInformationRetriever that is disposed in finally.
 */
using System.Xml.Linq;
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace DataSyncUtils
{
public partial class QBIdentityManagerCache
{
    /// <summary>
    /// This is both the system info key and the root element name, so changing it also means
    /// records written under the old key are no longer found.
    /// </summary>
    const string RECORD_KEY = "QBIdentityManagerRecord";

    /// <summary>
    /// Writes the cached record into the open company file's system info, replacing what it held; a
    /// null record removes it. Nothing is written when no company file is open.
    /// </summary>
    private void SaveToDB()
    {
        // Declared before try so that finally can dispose it; if the constructor throws, it stays
        // null and nothing is disposed.
        CompanyInformationRetriever companyInfoRetriever = null;
        try
        {
            companyInfoRetriever = new CompanyInformationRetriever();
            // Needed because the file manager is a native pointer.
            unsafe
            {
                DBMgr.IDBFileMgr* fileMgr = companyInfoRetriever.GetActiveFileManager();
                // Returning here still runs finally, so the retriever is disposed.
                if (fileMgr == null)
                    return;
                XElement record = null;
                if (m_QIMCurrentUserRecord != null)
                {
                    // Null strings are written as empty attributes, since XAttribute rejects null,
                    // so a null IPPUserID comes back from LoadRecordFromDB as an empty string. A
                    // null credential or user info makes ToXml return null, which XElement skips,
                    // so no child element is written.
                    record = new XElement(RECORD_KEY,
                        new XAttribute("IPPUserID", m_QIMCurrentUserRecord.IPPUserID ?? ""),
                        new XAttribute("OpaqueToken", m_QIMCurrentUserRecord.OpaqueToken ?? ""),
                        new XAttribute("SecondaryIPPUserID", m_QIMCurrentUserRecord.SecondaryIPPUserID ?? ""),
                        new XAttribute("SecondaryOpaqueToken", m_QIMCurrentUserRecord.SecondaryOpaqueToken ?? ""),
                        new XAttribute("conditionStatus", m_QIMCurrentUserRecord.conditionStatus),
                        ToXml("Credentials", m_QIMCurrentUserRecord.Credentials),
                        ToXml("SecondaryCredentials", m_QIMCurrentUserRecord.SecondaryCredentials),
                        ToXml("UserInfo", m_QIMCurrentUserRecord.UserInfo),
                        ToXml("SecondaryUserInfo", m_QIMCurrentUserRecord.SecondaryUserInfo));
                }
                // DisableFormatting writes the record on one line.
                DBMgr.IDBFileMgr.SetSysInfo(fileMgr, RECORD_KEY, record == null ? null : record.ToString(SaveOptions.DisableFormatting));
            }
        }
        finally
        {
            if (companyInfoRetriever != null)
                companyInfoRetriever.Dispose();
        }
    }

    /// <summary>
    /// Reads the record the open company file holds; the cache stays empty when it holds none.
    /// </summary>
    private void LoadRecordFromDB()
    {
        CompanyInformationRetriever companyInfoRetriever = null;
        try
        {
            companyInfoRetriever = new CompanyInformationRetriever();
            unsafe
            {
                DBMgr.IDBFileMgr* fileMgr = companyInfoRetriever.GetActiveFileManager();
                // No open file and an empty entry both return before m_QIMCurrentUserRecord is
                // touched, so any record it already holds stays.
                string text = fileMgr == null ? null : DBMgr.IDBFileMgr.GetSysInfo(fileMgr, RECORD_KEY);
                if (string.IsNullOrEmpty(text))
                    return;
                // Malformed text throws XmlException here, and finally still disposes the
                // retriever.
                XElement record = XElement.Parse(text);
                m_QIMCurrentUserRecord = new QBIdentityManagerRecord();
                m_QIMCurrentUserRecord.IPPUserID = (string)record.Attribute("IPPUserID");
                m_QIMCurrentUserRecord.OpaqueToken = (string)record.Attribute("OpaqueToken");
                m_QIMCurrentUserRecord.SecondaryIPPUserID = (string)record.Attribute("SecondaryIPPUserID");
                m_QIMCurrentUserRecord.SecondaryOpaqueToken = (string)record.Attribute("SecondaryOpaqueToken");
                // Unlike the string casts, which give null for a missing attribute, the int cast
                // throws on a missing or non-numeric conditionStatus.
                m_QIMCurrentUserRecord.conditionStatus = (int)record.Attribute("conditionStatus");
                // A missing child element loads as null, which matches what SaveToDB writes for a
                // null value.
                m_QIMCurrentUserRecord.Credentials = CredentialsFromXml(record.Element("Credentials"));
                m_QIMCurrentUserRecord.SecondaryCredentials = CredentialsFromXml(record.Element("SecondaryCredentials"));
                m_QIMCurrentUserRecord.UserInfo = UserInfoFromXml(record.Element("UserInfo"));
                m_QIMCurrentUserRecord.SecondaryUserInfo = UserInfoFromXml(record.Element("SecondaryUserInfo"));
            }
        }
        finally
        {
            if (companyInfoRetriever != null)
                companyInfoRetriever.Dispose();
        }
    }

    static XElement ToXml(string name, OAuthCredentials creds)
    {
        if (creds == null)
            return null;
        return new XElement(name, new XAttribute("AccessKey", creds.AccessKey ?? ""), new XAttribute("AccessKeySecret", creds.AccessKeySecret ?? ""),
            new XAttribute("ConsumerKey", creds.ConsumerKey ?? ""), new XAttribute("ConsumerKeySecret", creds.ConsumerKeySecret ?? ""));
    }

    static XElement ToXml(string name, IPPUserInfo info)
    {
        if (info == null)
            return null;
        // XAttribute writes the two bools as true or false, the text that the bool casts in
        // UserInfoFromXml parse.
        return new XElement(name, new XAttribute("AuthId", info.AuthId ?? ""), new XAttribute("IsVerified", info.IsVerified),
            new XAttribute("ScreenName", info.ScreenName ?? ""), new XAttribute("EmailId", info.EmailId ?? ""), new XAttribute("LoginId", info.LoginId ?? ""),
            new XAttribute("LastName", info.LastName ?? ""), new XAttribute("FirstName", info.FirstName ?? ""), new XAttribute("ExternalAuth", info.ExternalAuth));
    }

    static OAuthCredentials CredentialsFromXml(XElement e)
    {
        if (e == null)
            return null;
        return new OAuthCredentials { AccessKey = (string)e.Attribute("AccessKey"), AccessKeySecret = (string)e.Attribute("AccessKeySecret"),
            ConsumerKey = (string)e.Attribute("ConsumerKey"), ConsumerKeySecret = (string)e.Attribute("ConsumerKeySecret") };
    }

    static IPPUserInfo UserInfoFromXml(XElement e)
    {
        if (e == null)
            return null;
        // Arguments are positional, so their order must follow IPPUserInfo's constructor; the bool
        // casts throw when IsVerified or ExternalAuth is missing.
        return new IPPUserInfo((string)e.Attribute("AuthId"), (bool)e.Attribute("IsVerified"), (string)e.Attribute("ScreenName"), (string)e.Attribute("EmailId"),
            (string)e.Attribute("LoginId"), (string)e.Attribute("LastName"), (string)e.Attribute("FirstName"), (bool)e.Attribute("ExternalAuth"));
    }
}
}
