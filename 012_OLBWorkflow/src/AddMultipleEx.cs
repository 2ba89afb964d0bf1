/*
 * Builds the same XML strings as AddMultiple, but from OlbTransaction model objects instead of
 * grid rows. Matched items are reduced to their TransId values inside OLBIDsXMLTags header and
 * footer tags. For unmatched items, TransactionCreator collects each one with encoded names and
 * memo plus a type that UIDataProvider looks up from RowRef.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using PelbeTec;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow
{
    public class AddMultipleEx
    {
        #region constructor
        public AddMultipleEx()
        {

        }
        #endregion

        #region variables
        private OLBIDsXMLTags m_AcceptMultipleXMLTags;
        #endregion

        #region public helper functions 

        /// <summary>
        /// The layout matches AddMultiple.ProcessMatchedTransactions exactly: header, one indented
        /// OLBData/ID block per item, then "\n" and footer. An empty list gives header, "\n",
        /// footer.
        /// </summary>
        public string ProcessMatchedTransactions(
            IList<OlbTransaction> rows)
        {
            string result = "";
            m_AcceptMultipleXMLTags = new OLBIDsXMLTags();

            var sb = new StringBuilder();
            sb.Append(m_AcceptMultipleXMLTags.GetHeaderTag());

            foreach(var row in rows)
            {
                sb.Append("\n   ");
                sb.Append(m_AcceptMultipleXMLTags.GetBeginOLBDataTag());
                sb.Append("\n      ");
                sb.Append(m_AcceptMultipleXMLTags.GetBeginIDTag());
                // TransId is appended as it stands, without the SpecialXMLencode step applied to
                // the names and memo.
                sb.Append(row.TransId);
                sb.Append(m_AcceptMultipleXMLTags.GetEndIDTag());
                sb.Append("\n   ");
                sb.Append(m_AcceptMultipleXMLTags.GetEndOLBDataTag());
            }

            sb.Append("\n");
            sb.Append(m_AcceptMultipleXMLTags.GetFooterTag());

            result = sb.ToString();

            return result;
        }

        /// <summary>
        /// All items share one TransactionCreator and produce a single combined string.
        /// </summary>
        public string CreateXMLforMutlipleUnmatchedTransactions(
            IList<OlbTransaction> rows,
            UIDataProvider uiDataProvider,
            string strAccountType)
        {
            var transactionCreator = new TransactionCreator();

            try
            {
                foreach(var row in rows)
                {
                    string strOriginalData = "";
                    string strRenamedData = "";
                    string strOriginalAndRenamedMemo = "";

                    // DownloadedName is the original name and PayeeName the renamed one. Memo
                    // fills both memo roles.
                    strOriginalData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.DownloadedName);
                    strRenamedData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.PayeeName);
                    strOriginalAndRenamedMemo = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Memo);

                    var renamingRulesData = new RenamingRulesData(strOriginalData, strRenamedData, strOriginalAndRenamedMemo);
                    // The type comes from RowRef and the account type, not from the OlbTransaction
                    // itself.
                    var txnType = uiDataProvider.GetTransactionType(row.RowRef, strAccountType);

                    TransactionAddMultipleImplEx addMultipleImpl = new TransactionAddMultipleImplEx(row, strAccountType, txnType);

                    string strDownloadedTxnId = row.TransId;

                    transactionCreator.AddTransaction(addMultipleImpl, strDownloadedTxnId, renamingRulesData);

                    renamingRulesData.Clear();
                }
            }
            catch(Exception exc)
            {
                // An exception stops the loop at the failing item and shows a message box. The
                // creator's string is still returned.
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
            return transactionCreator.CreateXMLTransactionString();
        }

        /// <summary>
        /// Same steps as the list version for one item. A failure shows the same message box before
        /// the creator's string is returned.
        /// </summary>
        public string CreateXMLforSingleUnmatchedTransaction(
            OlbTransaction row,
            UIDataProvider uiDataProvider ,
            string strAccountType)
        {
            TransactionCreator transactionCreator = new TransactionCreator();

            try
            {
                string strOriginalData = "";
                string strRenamedData = "";
                string strOriginalAndRenamedMemo = "";

                strOriginalData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.DownloadedName);
                strRenamedData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.PayeeName);
                strOriginalAndRenamedMemo = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Memo);

                RenamingRulesData renamingRulesData = new RenamingRulesData(strOriginalData, strRenamedData, strOriginalAndRenamedMemo);
                var txnType = uiDataProvider.GetTransactionType(row.RowRef, strAccountType);
                TransactionAddMultipleImplEx addMultipleImpl = new TransactionAddMultipleImplEx(row, strAccountType, txnType);

                string strDownloadedTxnId = row.TransId;
                transactionCreator.AddTransaction(addMultipleImpl, strDownloadedTxnId, renamingRulesData);
            }
            catch(Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
            return transactionCreator.CreateXMLTransactionString();
        }

        #endregion
    }
}
