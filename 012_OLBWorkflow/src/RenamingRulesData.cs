namespace OLB_Workflow
{
    /// <summary>
    /// The downloaded payee, the name it was renamed to and the memo, sent with a new transaction
    /// so that the host can learn a renaming rule from it.
    /// </summary>
    public class RenamingRulesData
    {
        public string m_strDownloadedTransactionPayee;
        public string m_strDownloadedTransactionRenamedPayee;
        public string m_strDownloadedTransactionMemo;

        public RenamingRulesData(string strPayee, string strRenamedPayee, string strMemo)
        {
            m_strDownloadedTransactionPayee = strPayee;
            m_strDownloadedTransactionRenamedPayee = strRenamedPayee;
            m_strDownloadedTransactionMemo = strMemo;
        }

        public void Clear()
        {
            m_strDownloadedTransactionPayee = "";
            m_strDownloadedTransactionRenamedPayee = "";
            m_strDownloadedTransactionMemo = "";
        }
    }
}
