/*
 * Builds the output used to finish the workflow later. ProcessMatchedTransactions walks every row
 * of the unfiltered binding and wraps the downloaded payee ID of each matched row in OLB data and
 * ID tags, placed between a header and a footer. ProcessPrefilledTransactions wraps each prefilled
 * row in a PreFilledTxn, keeps only those whose target account lookup gives a non-empty name, and
 * returns the XML string built by a TransactionCreator. GetMessageToDisplay picks the prompt text
 * from the matched, unmatched and auto-filled counts. Both process methods return an empty string
 * when their count is zero.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using System.Resources;
using System.Data;
using System.Text;
using System.Windows.Markup;
using System.Windows;
using System.Timers;
using System.Windows.Controls;

using PelbeTec;

using System.Security.Cryptography;

namespace OLB_Workflow
{
    public class FinishLater
    {
        /// <summary>
        /// Set to a new instance on each ProcessMatchedTransactions call that has matches, and read
        /// only inside that method, so it holds the tags of the last such call.
        /// </summary>
        private OLBIDsXMLTags m_AcceptMultipleXMLTags;

        /// <summary>
        /// This function process matched transactions.
        /// The process flow is to turn all matched data into accept/add multiple xml tag.
        /// And return this string.
        /// </summary>
        /// <returns>Accept/Add multiple XML tag.</returns>
        public string ProcessMatchedTransactions(UIDataProvider uiDataProvider, UIData uiData)
        {
            string strTransactionsXML = "";
            // The provider's count and the per-row IsMatched test are separate checks. If the
            // count is above zero but no row passes the test, the result is just the header, a
            // newline and the footer.
            int nTotalMatchedCount = uiDataProvider.GetMatchedCount();
            if (nTotalMatchedCount > 0)
            {
                TransactionCreator transactionCreator = new TransactionCreator();
                // The unfiltered binding is used so that rows hidden by a grid filter are still
                // written out.
                BindingSource balanceSheetBinding = uiDataProvider.GetOLBDataUnFilteredBinding();
                m_AcceptMultipleXMLTags = new OLBIDsXMLTags();

                StringBuilder sb = new StringBuilder();
                sb.Append(m_AcceptMultipleXMLTags.GetHeaderTag());
                // Each matched row adds a newline and three spaces, then the begin data tag, a
                // newline and six spaces, then the ID inside its ID tags, a newline and three
                // spaces, and finally the end data tag. For example, payee ID 42 becomes one
                // indented block holding 42 between the ID tags.
                foreach (DataRowView dataRow in balanceSheetBinding)
                {
                    DataRow dr = dataRow.Row;
                    if(uiDataProvider.IsMatched(dr))
                    {
                        sb.Append("\n   ");
                        sb.Append(m_AcceptMultipleXMLTags.GetBeginOLBDataTag());
                        sb.Append("\n      ");
                        sb.Append(m_AcceptMultipleXMLTags.GetBeginIDTag());
                        // A DBNull cell converts to an empty string, which gives an empty ID
                        // element.
                        sb.Append(dr[UIData.GetDownloadedPayeeIDColumnName()].ToString());
                        sb.Append(m_AcceptMultipleXMLTags.GetEndIDTag());
                        sb.Append("\n   ");
                        sb.Append(m_AcceptMultipleXMLTags.GetEndOLBDataTag());
                    }
                }
                sb.Append("\n");
                sb.Append(m_AcceptMultipleXMLTags.GetFooterTag());

                if (sb != null)
                    strTransactionsXML = sb.ToString();
            }
            return strTransactionsXML;
        }
        /// <summary>
        /// This function process prefilled transactions.
        /// The process flow is to turn all prefilled transaction into
        /// qbxml tabs.
        /// </summary>
        /// <returns>prefilled transaction QBXML</returns>
        public string ProcessPrefilledTransactions(UIMasterContorller masterCtrl, UIDataProvider uiDataProvider, UIData uiData, string strQBAccountType)
        {
            string strTransactionsXML = "";
            // With no auto-filled rows, the method returns an empty string without reading the
            // binding.
            int nTotalPrefilledCount = uiDataProvider.GetAutoFilledCount();
            if (nTotalPrefilledCount > 0)
            {
                TransactionCreator transactionCreator = new TransactionCreator();
                BindingSource balanceSheetBinding = uiDataProvider.GetOLBDataUnFilteredBinding();
                int nNumberOfTransactionsAdded = 0;
                // One rules object is shared by every AddTransaction call, and the loop clears it
                // after each row, prefilled or not.
                RenamingRulesData renamingRulesData = new RenamingRulesData("", "", "");

                foreach (DataRowView dataRow in balanceSheetBinding)
                {
                    DataRow dr = dataRow.Row;
                    if (uiDataProvider.IsPreFill(dr))
                    {
                        // Fields are read from the row only when the getters run, so building this
                        // object does no lookups itself.
                        PreFilledTxn preFilledTxn = new PreFilledTxn(masterCtrl, uiDataProvider, dr, strQBAccountType);
                        string strPayeeName = dr[UIData.GetDownloadedPayeeNameColumnName()].ToString();
                        string strRenamedPayeeName = dr[UIData.GetDownloadedPayeeNameRenamedColumnName()].ToString();
                        string strPayeeID = dr[UIData.GetDownloadedPayeeIDColumnName()].ToString();
                        string strMemo = dr[UIData.GetDownloadedMemoColumnName()].ToString();
                        // Rows whose description maps to no target account name are skipped and
                        // not counted.
                        if (IsValidRenamedTransaction(preFilledTxn))
                        {
                            transactionCreator.AddTransaction(preFilledTxn, strPayeeID, renamingRulesData);
                            nNumberOfTransactionsAdded++;
                        }
                    }
                    // reset renaming rules data
                    renamingRulesData.Clear();
                }
                // If every prefilled row fails the target check, the method still returns an empty
                // string, even though the prefilled count was above zero.
                if (nNumberOfTransactionsAdded > 0)
                    strTransactionsXML = transactionCreator.CreateXMLTransactionString();

            }
            return strTransactionsXML;

        }

        /// <summary>
        /// This is false only when the target account name from the account association lookup is
        /// null or empty.
        /// </summary>
        private bool IsValidRenamedTransaction(PreFilledTxn preFilledTxn)
        {
            if (string.IsNullOrEmpty(preFilledTxn.GetTargetAccount()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function gets text message for message box.
        /// </summary>
        /// <returns>Message to display.</returns>
        public string GetMessageToDisplay(UIDataProvider uiDataProvider)
        {
            // The three counts are read fresh on each call, so the text matches the current state
            // of the provider.
            int nTotalMatchedCount = uiDataProvider.GetMatchedCount();
            int nUnmatchedCount = uiDataProvider.GetUnmatchedCount();
            int nPrefilledCount = uiDataProvider.GetAutoFilledCount();

            // This is the fallback text for mixes that no branch below catches. For example, 2
            // matched, 1 unmatched and 1 prefilled fail every test and return this text.
            string strText = "Do you want FenriVex to confirm all matched and save all renamed transactions " + 
                             "to your register? \n Any unmatched transactions will be left in the workflow to process later.";

            if (nTotalMatchedCount > 0 && nUnmatchedCount + nPrefilledCount == 0)
            {
                strText = "Do you want FenriVex to confirm all matched transactions " +
                             "to your register?";
                return strText;
            }
            else if (nPrefilledCount > 0 && nUnmatchedCount + nTotalMatchedCount == 0)
            {
                strText = "Do you want FenriVex to save all renamed transactions " +
                             "to your register?";
                return strText;
            }
            else if (nUnmatchedCount > 0 && nPrefilledCount + nTotalMatchedCount == 0)
            {
                // Only unmatched rows remain, so there is nothing to confirm and the text is
                // empty.
                strText = "";
                return strText;
            }
            else if (nUnmatchedCount > 0 && nUnmatchedCount > 0 && nPrefilledCount == 0)
            {
                strText = "Do you want FenriVex to confirm all matched transactions " +
                             "to your register? \n Any unmatched transactions will be left in the workflow to process later.";
                return strText;
            }
            else if (nPrefilledCount > 0 && nUnmatchedCount > 0 && nTotalMatchedCount == 0)
            {
                strText = "Do you want FenriVex to save all renamed transactions " +
                             "to your register? \n Any unmatched transactions will be left in the workflow to process later.";
                return strText;
            }
            else if (nPrefilledCount + nTotalMatchedCount + nUnmatchedCount == 0)
            {
                strText = "";
                return strText;
            }
            return strText;

        }

    }
}
