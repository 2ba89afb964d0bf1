namespace SetUp.Utils
{
    public static class ESIUtility
    {
        /// <summary>
        /// The host command that opens the page a HAP name stands for, e.g. "HAP_COMPANY_ACCT_INFO"
        /// gives "qbw:hap_company_acct_info".
        /// </summary>
        public static string GetQBHAPId(string hapName)
        {
            return "qbw:" + hapName.ToLowerInvariant();
        }
    }
}
