/*
 * Turns rows of downloaded transactions in a DataGridView into XML strings. Matched rows become a
 * list of downloaded IDs framed by the header and footer tags from OLBIDsXMLTags. Unmatched rows
 * each pass to a TransactionCreator with XML-encoded payee, renamed-name and memo text and a
 * transaction type from UIDataProvider. The creator then produces the transaction XML. The
 * unmatched methods catch any exception, show it in a message box, and still return the creator's
 * string.
 */
using System;
using System.Windows.Forms;
using System.Text;
using PelbeTec;

namespace OLB_Workflow
{
    public class AddMultiple
    {
        
        #region constructor
        public AddMultiple()
        {

        }
        #endregion

        #region variables
        /// <summary>
        /// Replaced with a new instance on every ProcessMatchedTransactions call and read by no
        /// other method.
        /// </summary>
        private OLBIDsXMLTags m_AcceptMultipleXMLTags;
        #endregion

        #region public helper functions

        /// <summary>
        /// Builds the matched-transaction XML by hand. After the header, each row adds "\n   ", the
        /// begin OLBData tag, "\n      ", the begin ID tag, the downloaded ID, the end ID tag, "\n
        /// " and the end OLBData tag. A closing "\n" and the footer follow. Two rows yield two
        /// OLBData blocks. An empty collection yields just header, "\n" and footer.
        /// </summary>
        public string ProcessMatchedTransactions(
            DataGridViewRowCollection rows)
        {
            string strXML = "";
            m_AcceptMultipleXMLTags = new OLBIDsXMLTags();

            StringBuilder sb = new StringBuilder();
            sb.Append(m_AcceptMultipleXMLTags.GetHeaderTag());
            
            // add the IDs for the matched transactions
            foreach(DataGridViewRow row in rows)
            {
                sb.Append("\n   ");
                sb.Append(m_AcceptMultipleXMLTags.GetBeginOLBDataTag());
                sb.Append("\n      ");
                sb.Append(m_AcceptMultipleXMLTags.GetBeginIDTag());
                // A null cell value throws NullReferenceException here, and this method does not
                // catch it, so it reaches the caller.
                sb.Append(row.Cells[UIData.strAddMultipleColumnNameMatchedDownloadedTxnID].Value.ToString());
                sb.Append(m_AcceptMultipleXMLTags.GetEndIDTag());
                sb.Append("\n   ");
                sb.Append(m_AcceptMultipleXMLTags.GetEndOLBDataTag());
            }

            sb.Append("\n");
            sb.Append(m_AcceptMultipleXMLTags.GetFooterTag());

            if(sb != null)
                strXML = sb.ToString();

            return strXML;

        }

        /// <summary>
        /// Each row goes into one shared TransactionCreator, so the result describes all rows at
        /// once, not one document per row.
        /// </summary>
        public string CreateXMLforMutlipleUnmatchedTransactions(
            DataGridViewRowCollection rows,
            UIDataProvider uiDataProvider,
            string strAccountType)
        {
            TransactionCreator transactionCreator = new TransactionCreator();
            
            try
            {
                foreach(DataGridViewRow row in rows)
                {
                    string strOriginalData = "";
                    string strRenamedData = "";
                    string strOriginalAndRenamedMemo = "";

                    // The payee cell is the original name, the renamed-name cell the new one, and
                    // the memo serves for both. Each is encoded with SpecialXMLencode before it
                    // enters RenamingRulesData.
                    strOriginalData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDataPayee].Value.ToString());
                    strRenamedData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDataRenamedName].Value.ToString());
                    strOriginalAndRenamedMemo = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDataMemo].Value.ToString());

                    RenamingRulesData renamingRulesData = new RenamingRulesData(strOriginalData, strRenamedData, strOriginalAndRenamedMemo);
                    // The type depends on both the row and the account type, so the same row can
                    // map differently per account.
                    TxnType txnType = uiDataProvider.GetUnmatchedTransactionTypeForUnboundDataGridViewRow(row, strAccountType);

                    TransactionAddMultipleImpl addMultipleImpl = new TransactionAddMultipleImpl(row, strAccountType, txnType);

                    // The downloaded ID cell links the new transaction back to the downloaded
                    // record.
                    string strDownloadedTxnId = row.Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value.ToString();
                    
                    transactionCreator.AddTransaction(addMultipleImpl, strDownloadedTxnId, renamingRulesData);

                    //clear the data
                    renamingRulesData.Clear();

                } // end foreach

            } // end try 
            catch(System.Exception exc)
            {
                // A failure on one row skips every later row. After the message box closes,
                // CreateXMLTransactionString is still called, so the caller gets a string either
                // way.
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
            return transactionCreator.CreateXMLTransactionString();
        }

        /// <summary>
        /// Same steps as the multi-row method for a single row, without the Clear call. An
        /// exception shows the same message box before the string is returned.
        /// </summary>
        public string CreateXMLforSingleUnmatchedTransaction(
            DataGridViewRow row,
            UIDataProvider uiDataProvider ,
            string strAccountType)
        {
            TransactionCreator transactionCreator = new TransactionCreator();

            try
            {
                string strOriginalData = "";
                string strRenamedData = "";
                string strOriginalAndRenamedMemo = "";

                strOriginalData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDataPayee].Value.ToString());
                strRenamedData = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDataRenamedName].Value.ToString());
                strOriginalAndRenamedMemo = PelbeTec.OLBUIUtility.SpecialXMLencode(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDataMemo].Value.ToString());

                RenamingRulesData renamingRulesData = new RenamingRulesData(strOriginalData, strRenamedData, strOriginalAndRenamedMemo);
                TxnType txnType = uiDataProvider.GetUnmatchedTransactionTypeForUnboundDataGridViewRow(row, strAccountType);
                
                TransactionAddMultipleImpl addMultipleImpl = new TransactionAddMultipleImpl(row, strAccountType, txnType);

                string strDownloadedTxnId = row.Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value.ToString();

                transactionCreator.AddTransaction(addMultipleImpl, strDownloadedTxnId, renamingRulesData);

            }
            catch(System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
            return transactionCreator.CreateXMLTransactionString();
        }

        #endregion

    }
}
