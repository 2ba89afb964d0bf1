// Host commands for 023 (data sync): the host caches the signed-in user's tokens per company file,
// starts a company file's sync and marks the upgrade flow. Company files: data/datasync/NAME.xml.
using System;
using DataSyncUtils;
using Interop.DataSync;
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace Host.Commands
{
    static class DataSync
    {
        [Command("datasync-cache", "COMPANY [IPPUSERID ACCESSKEY AUTHID]  cache a user's tokens with no file open, open, close and reopen COMPANY, then print what it holds, e.g. datasync-cache acme 9130 ak-77 auth-5")]
        static int Cache(string[] args)
        {
            if (args.Length >= 4)
            {
                CompanyFileHost.Close();
                var cache = new QBIdentityManagerCache();
                cache.CacheSyncParameters(args[1], new OAuthCredentials { AccessKey = args[2], AccessKeySecret = args[2] + "-secret", ConsumerKey = "consumer", ConsumerKeySecret = "consumer-secret" }, "opaque-" + args[1]);
                cache.SetIPPUserInfo(new IPPUserInfo(null, true, "user" + args[1], "user" + args[1] + "@example.com", "user" + args[1], "Lee", "Sam", false));
                Console.WriteLine("cached with no company file open; auth id taken: {0}; host flag tokens waiting: {1}", cache.CacheUserAuthID(args[3]), CompanyFileHost.TokensWaitingForFile);
                CompanyFileHost.Open(args[0]);
                if (CompanyFileHost.TokensWaitingForFile)
                {
                    cache.CompleteCacheForUnassociatedTokens();
                    CompanyFileHost.TokensWaitingForFile = false;
                }
                cache.CompanyFileOpened();
                cache.CompanyFileClosed();
                CompanyFileHost.Close();
                Console.WriteLine("opened and closed {0}; cache loaded: {1}; identity keys cleared: {2}", args[0], cache.IsLoaded(), CompanyFileHost.QIMKeysCleared);
            }
            var reopened = new QBIdentityManagerCache();
            CompanyFileHost.Open(args[0]);
            reopened.CompanyFileOpened();
            QBIdentityManagerRecord record = reopened.GetRecord();
            if (record == null)
                Console.WriteLine("{0} holds no cached identity", args[0]);
            else
                Console.WriteLine("{0} holds: IPPUserID={1} OpaqueToken={2} AccessKey={3} AuthId={4} LoginId={5}", args[0], record.IPPUserID, record.OpaqueToken, record.Credentials.AccessKey, record.UserInfo.AuthId, record.UserInfo.LoginId);
            return 0;
        }

        [Command("datasync-start", "COMPANY  start COMPANY's sync for the signed-in user through the bridge (StartCompanyFileSync), e.g. datasync-start acme")]
        static unsafe int Start(string[] args)
        {
            CompanyFileHost.Open(args[0]);
            Console.WriteLine("company: " + QBInformation.GetCurrentCompanyName());
            var identity = (Module1.QBIdentityManagerCPPWrapper*)Module1.@new(4);
            bool started = Module1.StartCompanyFileSync(identity);
            Module1.delete(identity);
            foreach (string request in SyncManagerClient.Requests)
                Console.WriteLine("sync service: " + request);
            return started ? 0 : 1;
        }

        [Command("datasync-upgrade", "COMPANY on|off  mark or unmark COMPANY's upgrade flow (COMPANY - for no file open), e.g. datasync-upgrade acme on")]
        static int Upgrade(string[] args)
        {
            if (args[0] != "-")
                CompanyFileHost.Open(args[0]);
            QBInformation.SetUpgradeFlow(args[1] == "on");
            unsafe
            {
                Console.WriteLine(CompanyFileHost.ActiveFileManager == null ? "no company file open: nothing marked"
                    : "UpgradeFlag in " + args[0] + ": " + DBMgr.IDBFileMgr.GetSysInfo(CompanyFileHost.ActiveFileManager, "UpgradeFlag"));
            }
            return 0;
        }
    }
}
