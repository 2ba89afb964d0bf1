// Stand-in for the online company service (IPP) the bridge asks to create the online company of the
// open company file before sync starts. Each company created gets a new realm id.
namespace SetUp.IPPAPIs
{
    public class IPPOperationMgr
    {
        private static readonly IPPOperationMgr _instance = new IPPOperationMgr();
        private int _created;
        private CompanyResponse _response;

        public static IPPOperationMgr IPPinstance
        {
            get { return _instance; }
        }

        public bool CreateIPPCompany(string companyName, bool isSampleCompany)
        {
            if (string.IsNullOrEmpty(companyName))
            {
                return false;
            }
            _response = new CompanyResponse { CompanyName = companyName, RealmId = (1000001 + _created++).ToString() };
            return true;
        }

        public CompanyResponse GetCompResponse()
        {
            return _response;
        }
    }

    public class CompanyResponse
    {
        public string CompanyName { get; set; }
        public string RealmId { get; set; }
    }
}
