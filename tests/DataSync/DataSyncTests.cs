/*
 * Runs sync setup against a per-test copy of the company data. The constructor copies acme.xml
 * into a fresh temp folder and points HostData.Folder there. Dispose closes the company file,
 * restores the folder and deletes the copy. Tests drive the host out of process through
 * HostCommand or in process through CompanyFileHost, CompanyFileSyncStarter and
 * QBIdentityManagerCache, then check the requests SyncManagerClient recorded.
 */
using System;
using System.IO;
using DataSyncUtils;
using Interop;
using Interop.DataSync;
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;
using Xunit;

namespace Tests.DataSync
{
    /// <summary>
    /// Each test works on its own copy of the host's company file.
    /// </summary>
    public class DataSyncTests : IDisposable
    {
        /// <summary>
        /// The original folder is saved before the constructor replaces it, so Dispose can put it
        /// back.
        /// </summary>
        readonly string hostData = HostData.Folder;
        /// <summary>
        /// xUnit makes a new instance per test, and the new GUID gives each test a folder of its
        /// own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "datasync-" + Guid.NewGuid().ToString("N"));

        public DataSyncTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "datasync"));
            File.Copy(Path.Combine(hostData, "datasync", "acme.xml"), Path.Combine(folder, "datasync", "acme.xml"));
            HostData.Folder = folder;
            // Recorded requests are cleared so that Requests[0] is this test's first request.
            SyncManagerClient.Requests.Clear();
        }

        public void Dispose()
        {
            // The company file is closed first so nothing open still points into the folder being
            // deleted.
            CompanyFileHost.Close();
            HostData.Folder = hostData;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TokensCachedWithNoFileOpenAreReadBackAfterReopening()
        {
            // The command caches the tokens with no file open and reopens the file; the output
            // shows every value read back, the derived opaque token and login id included.
            string output = HostCommand.Run("datasync-cache", "acme", "9130", "ak-77", "auth-5").Output;

            Assert.Contains("acme holds: IPPUserID=9130 OpaqueToken=opaque-9130 AccessKey=ak-77 AuthId=auth-5 LoginId=user9130", output);
            Assert.False(CompanyFileHost.TokensWaitingForFile);
        }

        [Fact]
        public void SyncStartsForTheSignedInUserAndFailsWithNoAccountOnTheMachine()
        {
            // With the identity removed and no identity.ini yet in the test folder, the start
            // command exits with code 1.
            SetUp.QIM.QBIdentityManager.Instance.RemoveUserIdentityInformation();
            Assert.Equal(1, HostCommand.Run("datasync-start", "acme").Code);
            // Copying identity.ini in supplies the account the second run signs in with.
            Directory.CreateDirectory(Path.Combine(folder, "identity"));
            File.Copy(Path.Combine(hostData, "identity", "identity.ini"), Path.Combine(folder, "identity", "identity.ini"));

            string output = HostCommand.Run("datasync-start", "acme").Output;

            Assert.Contains("sync service: setup Acme Supplies realm=", output);
            Assert.Contains(" accessKey=qyprdAcmeAccessKey0001 flow=", output);
            // No upgrade flag was set in this test, so the flow must not be FileUpgrade.
            Assert.DoesNotContain("FileUpgrade", output);
        }

        [Fact]
        public void AMarkedUpgradeFlowGoesToTheSyncStart()
        {
            CompanyFileHost.Open("acme");
            // The upgrade flag set before starting shows up as flow=FileUpgrade in the recorded
            // request, with realm 4620 and the access key given.
            QBInformation.SetUpgradeFlow(true);
            CompanyFileSyncStarter.Instance().SetSyncParameters(new OAuthCredentials { AccessKey = "ak-1" }, "4620");

            CompanyFileSyncStarter.Instance().StartSetupForCompanyFileNow();

            Assert.Equal("setup Acme Supplies realm=4620 accessKey=ak-1 flow=FileUpgrade", SyncManagerClient.Requests[0]);
        }

        [Fact]
        public void AnOpenFileKeepsTheCacheAndAnAuthIdIsNotReplaced()
        {
            var cache = new QBIdentityManagerCache();
            CompanyFileHost.Open("acme");
            // With a file open, the cached parameters survive ResetCache and CompanyFileOpened.
            cache.CacheSyncParameters("1", new OAuthCredentials { AccessKey = "ak-1" }, "op");
            cache.SetIPPUserInfo(new IPPUserInfo("first", true, "s", "e", "l", "n", "f", false));

            // CacheUserAuthID returns true, yet the auth id read back is still "first", so an auth
            // id already held is kept.
            Assert.True(cache.CacheUserAuthID("second"));
            cache.ResetCache();
            cache.CompanyFileOpened();

            Assert.Equal("first", cache.GetRecord().UserInfo.AuthId);
            // The file was already open, so no tokens are left waiting for one.
            Assert.False(CompanyFileHost.TokensWaitingForFile);
        }
    }
}
