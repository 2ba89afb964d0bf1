// Stand-ins for the sync-manager service's contract types (the OAuth tokens and the signed-in user's
// profile that the sync service hands around) and for its client, which starts a company file's sync:
// the client records each request it is given, as the service would queue it.
using System.Collections.Generic;

namespace Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes
{
    public class OAuthCredentials
    {
        public string AccessKey { get; set; }
        public string AccessKeySecret { get; set; }
        public string ConsumerKey { get; set; }
        public string ConsumerKeySecret { get; set; }
    }

    public class IPPUserInfo
    {
        public IPPUserInfo(string authId, bool isVerified, string screenName, string emailId, string loginId, string lastName, string firstName, bool externalAuth)
        {
            AuthId = authId;
            IsVerified = isVerified;
            ScreenName = screenName;
            EmailId = emailId;
            LoginId = loginId;
            LastName = lastName;
            FirstName = firstName;
            ExternalAuth = externalAuth;
        }

        public string AuthId { get; private set; }
        public bool IsVerified { get; private set; }
        public string ScreenName { get; private set; }
        public string EmailId { get; private set; }
        public string LoginId { get; private set; }
        public string LastName { get; private set; }
        public string FirstName { get; private set; }
        public bool ExternalAuth { get; private set; }
    }
}

namespace Intuit.IntuitSyncManager.SyncManagerClientLib
{
    using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

    public static class SyncManagerClient
    {
        /// <summary>The setup requests the service was given, oldest first.</summary>
        public static readonly List<string> Requests = new List<string>();

        public static void StartCompanyFileSetup(string companyFile, string realmId, OAuthCredentials tokens, string flow)
        {
            Requests.Add(string.Format("setup {0} realm={1} accessKey={2} flow={3}", companyFile, realmId, tokens.AccessKey, flow));
        }
    }
}
