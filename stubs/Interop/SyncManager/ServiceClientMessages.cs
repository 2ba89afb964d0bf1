// Stand-in for the sync manager service's client messages (Intuit.IntuitSyncManager.SyncManagerProxy):
// the notices the bridge sends about the host's instance and company files. Dispatch hands a message to
// the service; here the service is not running, so the messages are kept in the order they came.
using System.Collections.Generic;

namespace Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient
{
    public abstract class Message
    {
        private static readonly List<Message> _dispatched = new List<Message>();

        protected Message(int processId)
        {
            ProcessId = processId;
        }

        public static IList<Message> Dispatched
        {
            get { return _dispatched; }
        }

        public int ProcessId { get; }

        public void Dispatch()
        {
            lock (_dispatched)
            {
                _dispatched.Add(this);
            }
        }
    }

    public class QBInstanceInfoNotifyMessage : Message
    {
        public QBInstanceInfoNotifyMessage(int processId, short majorVersion, string stratum, bool isBlockedModalDialog, bool isBlockedMultiInstance)
            : base(processId)
        {
            MajorVersion = majorVersion;
            Stratum = stratum;
            IsBlockedModalDialog = isBlockedModalDialog;
            IsBlockedMultiInstance = isBlockedMultiInstance;
        }

        public short MajorVersion { get; }
        public string Stratum { get; }
        public bool IsBlockedModalDialog { get; }
        public bool IsBlockedMultiInstance { get; }
    }

    public class QBInstanceClosingNotifyMessage : Message
    {
        public QBInstanceClosingNotifyMessage(int processId)
            : base(processId)
        {
        }
    }

    public class CompanyFileOpenMessage : Message
    {
        public CompanyFileOpenMessage(int processId, string companyFilePath, string installationFolder, string stratum, string flavor,
            short companyFileVersion, short flavorNumber, short majorVersion, short companyFileReleaseNumber)
            : base(processId)
        {
            CompanyFilePath = companyFilePath;
            InstallationFolder = installationFolder;
            Stratum = stratum;
            Flavor = flavor;
            CompanyFileVersion = companyFileVersion;
            FlavorNumber = flavorNumber;
            MajorVersion = majorVersion;
            CompanyFileReleaseNumber = companyFileReleaseNumber;
        }

        public string CompanyFilePath { get; }
        public string InstallationFolder { get; }
        public string Stratum { get; }
        public string Flavor { get; }
        public short CompanyFileVersion { get; }
        public short FlavorNumber { get; }
        public short MajorVersion { get; }
        public short CompanyFileReleaseNumber { get; }
    }

    public class CompanyFileClosedMessage : Message
    {
        public CompanyFileClosedMessage(int processId, string companyFilePath)
            : base(processId)
        {
            CompanyFilePath = companyFilePath;
        }

        public string CompanyFilePath { get; }
    }

    public class CompanyFileUpgradedMessage : Message
    {
        public CompanyFileUpgradedMessage(int processId, string companyFilePath)
            : base(processId)
        {
            CompanyFilePath = companyFilePath;
        }

        public string CompanyFilePath { get; }
    }
}
