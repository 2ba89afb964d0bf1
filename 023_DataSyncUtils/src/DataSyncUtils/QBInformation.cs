namespace DataSyncUtils
{
    public class QBInformation
    {
        /// <summary>
        /// A short-lived retriever binds to whichever file manager is active, and the finally block
        /// disposes it even if setting the flag throws.
        /// </summary>
        public static void SetUpgradeFlow(bool bUpgrade)
        {
            CompanyInformationRetriever companyInfoRetriever = null;
            try
            {
                companyInfoRetriever = new CompanyInformationRetriever();
                companyInfoRetriever.SetUpgradeFlagInCFSysInfo(bUpgrade);
            }
            finally
            {
                if (companyInfoRetriever != null)
                    companyInfoRetriever.Dispose();
            }
        }
    }
}
