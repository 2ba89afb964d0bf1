/*
 * Supplies the right-hand pane shown when the left-hand list is empty, answering the
 * IRightHandSideUI and ITransaction contracts with fixed values. Initialize asks the host
 * control's data provider for matched, unmatched and auto-filled counts and picks one of two title
 * messages from their sum. Show and Hide then toggle the title label and the zero-state control,
 * both owned by the host. The pane works entirely through the host reference taken in the
 * constructor. Most transaction getters return empty text, and the save, edit and restore hooks do
 * nothing.
 */
using System;
using System.Linq;
using System.Collections;
using System.Windows.Controls;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow
{
    // This class represents right hand side UI on the Workflow UI, when there
    // are no items are displayed on LHS
    internal class NoDataToDisplayUI : IRightHandSideUI, ITransaction
    {
        #region Private Data Members

        /// <summary>
        /// Set to TxnType.None in the constructor and not changed anywhere here, so
        /// GetTransactionType and GetTransactionTypeString both report that value.
        /// </summary>
        TxnType         m_TxnType;
        /// <summary>
        /// Host control whose labels, links and panels this pane shows, hides and rewrites. It must
        /// not be null, since Show, Hide, Initialize and GetCurrentOptionSelection all dereference
        /// it without a check.
        /// </summary>
        UICtrl_OLBWorkflow      m_UICtrl_OLBWorkflow;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Constructor of the class
        /// </summary>
        public NoDataToDisplayUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            m_TxnType = TxnType.None;
        }
        #endregion

        public string GetPaneTypeName()
        {
            return Resource.StrNoDataToDisplay;
        }

        public void RestoreRHSStateAccountListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames)
        {
           
        }
        public void RestoreRHSStateQBNamesListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames)
        {
        }

        /// <summary>
        /// Reports success without touching the table, because this pane has no name selection to
        /// record.
        /// </summary>
        public bool GetSelectedNamesIndexes(Hashtable selectedNames)
        {
            return true;
        }

        #region IRightHandSideUI Members

        public void Show()
        {

            // Show right side title
            m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.SuspendLayout();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.Show();
            m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.ResumeLayout();

            m_UICtrl_OLBWorkflow.SetFirstTabControl(m_UICtrl_OLBWorkflow.m_LinkShowMatched);
        }

        public void Hide()
        {
            // Hide right side title
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            // Hide leaves the title text and the visibility of the four zero-state labels as
            // Initialize set them, so a later Show displays the same message.
            m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.Hide();
        }

        public void DoRefreshDataBindingsAfterAddNew()
        {

        }

        public void Initialize()
        {
            // Counts are read fresh on each call, so calling Initialize again after the data
            // changes updates the message.
            UIDataProvider _UIDataProvider = m_UICtrl_OLBWorkflow.GetDataProvider();
            int matchedCount = _UIDataProvider.GetMatchedCount();
            int unmatchedCount = _UIDataProvider.GetUnmatchedCount();
            int autoFilledCount = _UIDataProvider.GetAutoFilledCount();
            // Example: 0 matched, 0 unmatched and 0 auto-filled give a total of 0 and the
            // no-transactions message. 3 matched, 0 unmatched and 1 auto-filled give 4, which
            // shows the four zero-state labels with the no-unmatched prompt.
            int totalCount = matchedCount + unmatchedCount + autoFilledCount;

            if (totalCount == 0)
            {
                // With nothing at all to review, the four zero-state labels are hidden, leaving
                // only the title that points the user to the Done button.
                m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Text = "There are no transactions to review. \nClick the ‘Done’ button to close this window.";
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label1ZeroState.Hide();
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label2ZeroState.Hide();
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label3ZeroState.Hide();
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label4ZeroState.Hide();
            }
            else
            {
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label1ZeroState.Show();
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label2ZeroState.Show();
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label3ZeroState.Show();
                m_UICtrl_OLBWorkflow.m_ctrlRHS_NoItemsOnLHS.label4ZeroState.Show();
                // Here the title ends in an open question, and the four zero-state labels made
                // visible above it appear alongside it.
                m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Text = "There are no unmatched transactions to review. \nWould you like to";
            }

            // Both branches reset the options link to the show-options text.
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = UIData.strShowOptionsShowMsg;
        }

        public void Fill()
        {
        }

        // Save and restore the current edit state of this UI object
        public void SaveCurrentView()
        {
        }
        /// <summary>
        /// This hook is empty, like SaveCurrentView, because the pane holds no field values to
        /// bring back.
        /// </summary>
        public void RestoreCurrentView()
        {
        }

        // Clear the content of fields of this UI object
        public void Clear()
        {
        }

        // Save currently selected transaction
        public bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            // Reports success without writing anything, so a caller that saves before moving on is
            // not held up by this pane.
            bool bSaved = true;

            return bSaved;
        }

        // Load selected transaction for edit
        public void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
        }

        // Edit menu title string
        public string GetEditMenuTitle()
        {
            return string.Empty;
        }

        // Returns index of row for tne context menu item 'Add New'
        // Always retrun -1 since this is class not responding to
        // Add New' context menu item
        public int GetRowIndexForCellInitiatingAddNew()
        {
            return -1;
        }

        #endregion

        public void LaunchRHView(OlbTransaction transaction)
        {
        }

        #region ITransaction Members

        // Figure out what option has been selected from the options combo box
        // and convert it to transaction option
        public TransactionOption GetCurrentOptionSelection()
        {
            TransactionOption txnOption = TransactionOption.None;
            // Selections 1 through 4 each map to CreateAPayment. For example, 3 yields
            // CreateAPayment, while 0, 5 or any other value leaves the result at None.
            int iResult = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            switch (iResult)
            {
                case 1:
                    txnOption = TransactionOption.CreateAPayment;
                    break;
                case 2:
                    txnOption = TransactionOption.CreateAPayment;
                    break;
                case 3:
                    txnOption = TransactionOption.CreateAPayment;
                    break;
                case 4:
                    txnOption = TransactionOption.CreateAPayment;
                    break;
            }
            return txnOption;
        }

        public void RepositionPanelUp()
        {
            // Empty
        }
        public void RepositionPanelDown()
        {
            // Empty
        }

        public string GetSpecialInstructions()
        {
            return "";
        }

        public string GetDate()
        {
            string strDate = "";
            return strDate;
        }

        public string GetNumber()
        {
            string strNumber = "";
            return strNumber;
        }

        public string GetName()
        {
            string strName = "";
            return strName;
        }

        public string GetAmount()
        {
            string strName = "";
            return strName;
        }

        public string GetAccount()
        {
            string strName = "";
            return strName;
        }

        public string GetMemo()
        {
            string strName = "";
            return strName;
        }

        public string GetTransactionTypeString()
        {
            TxnTypeHelper instance = TxnTypeHelper.GetInstance();
            // The display string is looked up from m_TxnType through the helper's shared instance,
            // so it is whatever that helper returns for None.
            return instance.GetTranscationType(m_TxnType);
        }

        public TxnType GetTransactionType()
        {
            return m_TxnType;
        }

        public TargetStatus SetFirstTarget()
        {
            // This is paired with SetNextTarget, which returns TargetEnd, so a caller stepping
            // through targets is told at its first advance that no more follow.
            TargetStatus retVal = TargetStatus.TargetBegin;
            return retVal;
        }

        public TargetStatus SetNextTarget()
        {
            TargetStatus retVal = TargetStatus.TargetEnd;
            return retVal;
        }

        public string GetTargetAccount()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetAmount()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetMemo()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetName()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetClass()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetCheckNumber()
        {
            string strTargetName = "";
            return strTargetName;
        }
        public string GetTargetBillable()
        {
            string strTargetName = "";
            return strTargetName;
        }
        public string GetTargetTransactionTypeString()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetType()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetRecNum()
        {
            string strTargetName = "";
            return strTargetName;
        }

        public string GetTargetPayment()
        {
            // Unlike the other target getters, the payment falls back to the shared zero string
            // rather than empty text, so callers read a zero amount.
            string strTargetName = UIData.strZero;
            return strTargetName;
        }

        public Boolean ValidationBeforeSave()
        {
            // There are no fields to check, so validation passes and does not stop a save.
            return true;
        }
        #endregion
    }
}
