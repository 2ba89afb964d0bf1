// Stand-in for the sign-in (identity) service as the bridge uses it: the account stored on this
// machine (data/identity/identity.ini) is signed in, with its OAuth tokens; signing out drops it until
// the next Login.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Intuit.IntuitSyncManager.SyncManagerServiceCommonTypes;

namespace SetUp.QIM
{
    public class QBIdentityManager
    {
        private static readonly QBIdentityManager _instance = new QBIdentityManager();
        private string _user;
        private OAuthCredentials _tokens;

        private QBIdentityManager()
        {
            Login();
        }

        public static QBIdentityManager Instance
        {
            get { return _instance; }
        }

        public bool Login()
        {
            string file = Interop.HostData.PathOf(Path.Combine("identity", "identity.ini"));
            Dictionary<string, string> account = File.Exists(file)
                ? File.ReadAllLines(file).Where(l => l.Contains('=') && !l.StartsWith("#")).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
                : new Dictionary<string, string>();
            string value;
            _user = account.TryGetValue("User", out value) && value.Length > 0 ? value : null;
            _tokens = _user == null ? null : new OAuthCredentials
            {
                AccessKey = account.TryGetValue("AccessKey", out value) ? value : null,
                AccessKeySecret = account.TryGetValue("AccessKeySecret", out value) ? value : null,
                ConsumerKey = account.TryGetValue("ConsumerKey", out value) ? value : null,
                ConsumerKeySecret = account.TryGetValue("ConsumerKeySecret", out value) ? value : null
            };
            return _user != null;
        }

        public string GetCurrentIAMUser()
        {
            return _user;
        }

        public OAuthCredentials GetOauthTokens()
        {
            return _tokens;
        }

        public void RemoveUserIdentityInformation()
        {
            _user = null;
            _tokens = null;
        }
    }
}
