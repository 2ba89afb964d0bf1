/*
 * Drives the transfer pane on the right-hand side of the workflow control, recording money moved
 * into the account named by GetOLBAccountLongName. It implements the pane interface (titles, show
 * and hide, layout moves, and filling from the left-hand selected item) and ITransaction, whose
 * getters TransactionCreator reads during Save to build the XML handed to CreateQBTransaction. All
 * pane state lives in the shared m_ctrlTransfer control. Fill writes the date, amount and
 * destination account, the user picks the source account, and the getters read those values back.
 * Most optional fields return empty strings, and the target walk has a single entry.
 */
using System;
using System.Resources;

namespace OLB_Workflow
{
    class TransferMoneyInUI : IRightHandSideUI, ITransaction
    {
        /// <summary>
        /// Captured once in the constructor, before any repositioning, so RepositionPanelUp can
        /// return the pane to its original Y.
        /// </summary>
        System.Drawing.Point m_DefaultLocation;
        TxnType m_TxnType;
        UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;

        public TransferMoneyInUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            // Fixed for the object's life; GetTransactionType and GetTransactionTypeString both
            // derive from it.
            m_TxnType = TxnType.MITranfser;
            m_DefaultLocation = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location;
        }

        #region IRightHandSideUI_Specific members

        public string GetPaneTypeName()
        {
            return Resource.StrTransferMoneyIn;
        }

        public void RestoreRHSStateAccountListChanged(TransactionInfo currentTransactionInfo, System.Collections.Hashtable selectedNames)
        {
        }

        public void RestoreRHSStateQBNamesListChanged(TransactionInfo currentTransactionInfo, System.Collections.Hashtable selectedNames)
        {
        }

        public bool GetSelectedNamesIndexes(System.Collections.Hashtable selectedNames)
        {
            return true;
        }

        public void DoRefreshDataBindingsAfterAddNew()
        {
            return;
        }

        #endregion

        #region IRightHandSideUI General members
        public void Initialize()
        {
            // Reading Handle forces the control's window handle to be created if it does not yet
            // exist.
            IntPtr nHandle = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Handle;

            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Text = "Record a Transfer";
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = UIData.strShowOptionsShowMsg;
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Text = Resource.StrBtnTxtAddToQB;
            // Only the source account stays editable. The destination, date and amount come from
            // Fill and are locked.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetFromAccountEditable();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetToAccountReadOnly();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetDateReadOnly();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetAmountReadOnly();
        }

        public void Show()
        {
            // Layout of the transfer control is suspended while the pane's controls are shown, so
            // it lays out once on ResumeLayout.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SuspendLayout();        // start suspend
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Show();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Show();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Show();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Show();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.ResumeLayout();         //resume suspend
        }

        public void Hide()
        {
            // Hides the same five controls that Show displays, so the two must be kept paired when
            // either is edited.
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Hide();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Hide();
        }

        public void Fill()
        {
            // Filled from the left-hand selection: the deposit value becomes the amount, and the
            // money comes into this account.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Date = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDeposit();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.ToAccount = m_UICtrl_OLBWorkflow.GetOLBAccountLongName();
        }

        public void SaveCurrentView()
        {
        }

        public void RestoreCurrentView()
        {
        }

        public void Clear()
        {
            // Only the fields Fill sets are reset; FromAccount keeps the user's last choice.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Date = "";
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.ToAccount = "";
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount = "";
        }

        public bool Save(String strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            bool bReturnValue = false;
            TransactionCreator transactionCreator = new TransactionCreator();
            // The XML is built from this object's ITransaction getters: the pane's date and amount,
            // and the account typed as the one the money comes from.
            transactionCreator.AddTransaction(this, strOLBTxnID, renamingRulesData);

            String strXML;
            strXML = transactionCreator.CreateXMLTransactionString();
            // The return value comes only from CreateQBTransaction; the XML is always built first.
            bReturnValue = m_UICtrl_OLBWorkflow.CreateQBTransaction(strOLBTxnID, strXML, renamingRulesData);

            return bReturnValue;
        }

        public void Edit(String strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            return;
        }

        public string GetEditMenuTitle()
        {
            return string.Empty;
        }

        public int GetRowIndexForCellInitiatingAddNew()
        {
            return -1;
        }

        public void LaunchRHView(OLB_Workflow.WPF.Model.OlbTransaction transaction)
        {
            // Hands the WinForms transfer control and the model transaction to the WPF view
            // helper.
            OLB_Workflow.WPF.View.OlbRHViewHelper.LaunchRHView(this.m_UICtrl_OLBWorkflow.m_ctrlTransfer, transaction);
        }

        #endregion
        #region Options Related Code
        public TransactionOption GetCurrentOptionSelection()
        {
            TransactionOption Option = TransactionOption.None;

            int nSelection_0_Based = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();

            switch(nSelection_0_Based)
            {
                case 1: Option = TransactionOption.CreateAPayment; break;

                case 2: Option = TransactionOption.CreateAPayment; break;

                case 3: Option = TransactionOption.CreateAPayment; break;

                case 4: Option = TransactionOption.CreateAPayment; break;
            }

            return Option;
        }

        public void RepositionPanelUp()
        {
            // Starts from the position saved in the constructor but takes X from the right-side
            // title label, so the pane lines up with it horizontally.
            System.Drawing.Point Location = m_DefaultLocation;

            Location.X = m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Location.X;

            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location = Location;
        }

        public void RepositionPanelDown()
        {
            // First resets to the default position, then moves down by the options control's
            // height. For example, a default Y of 40 and an options height of 60 give a Y of 100.
            // Resetting first keeps repeated calls from stacking offsets.
            RepositionPanelUp();

            int nOptionHeight = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Size.Height;

            System.Drawing.Point Location = new System.Drawing.Point();

            Location.Y = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location.Y + nOptionHeight;
            Location.X = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location.X; 
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location = Location;
        }

        public string GetSpecialInstructions()
        {
            return "";
        }

        #endregion
        #region ITransaction_Create Transaction data
        public string GetDate()
        {
            string strReturnValue = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Date;

            return strReturnValue;
        }

        public string GetNumber()
        {
            String strReturnValue = "";

            return strReturnValue;
        }

        public string GetName()
        {
            String strReturnValue = "";

            return strReturnValue;
        }

        public string GetAmount()
        {
            String strReturnValue = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount;

            return strReturnValue;
        }
        /// <summary>
        /// GetTargetAccount returns this same FromAccount value, so the transaction and its single
        /// target name one account. ToAccount is read by none of these getters.
        /// </summary>
        public string GetAccount()
        {
            String strReturnValue = m_UICtrl_OLBWorkflow.m_ctrlTransfer.FromAccount;

            return strReturnValue;
        }
        public string GetMemo()
        {
            String strReturnValue = "";

            return strReturnValue;
        }

        public string GetTransactionTypeString()
        {
            TxnTypeHelper txnTypeHelper = TxnTypeHelper.GetInstance();

            // Maps the fixed m_TxnType through the TxnTypeHelper singleton to its string form.
            return txnTypeHelper.GetTranscationType(m_TxnType);
        }

        public TxnType GetTransactionType()
        {
            return m_TxnType;
        }

        public string GetTargetType()
        {
            string strValue = "";

            return strValue;
        }

        public string GetTargetRecNum()
        {
            String strValue = "";

            return strValue;
        }

        public string GetTargetPayment()
        {
            // The target payment is UIData.strZero, while GetTargetAmount carries the actual
            // amount.
            String strValue = UIData.strZero;

            return strValue;
        }

        public TargetStatus SetFirstTarget()
        {
            // SetFirstTarget reports TargetBegin and SetNextTarget reports TargetEnd, so a walk
            // that stops at TargetEnd visits exactly one target.
            TargetStatus eReturnValue = TargetStatus.TargetBegin;

            return eReturnValue;
        }

        public TargetStatus SetNextTarget()
        {
            TargetStatus eReturnValue = TargetStatus.TargetEnd;

            return eReturnValue;
        }
        public string GetTargetAccount()
        {
            String strValue = m_UICtrl_OLBWorkflow.m_ctrlTransfer.FromAccount;

            return strValue;
        }

        public string GetTargetAmount()
        {
            String strValue = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount;

            return strValue;
        }

        public string GetTargetMemo()
        {
            String strValue = "";

            return strValue;
        }

        public string GetTargetName()
        {
            String strValue = "";

            return strValue;
        }

        public string GetTargetClass()
        {
            String strValue = "";

            return strValue;
        }

        public string GetTargetCheckNumber()
        {
            String strValue = "";

            return strValue;
        }

        public string GetTargetBillable()
        {
            String strValue = "";

            return strValue;
        }

        public string GetTargetTransactionTypeString()
        {
            String strValue = "";

            return strValue;
        }

        /// <summary>
        /// No checks are made, so validation before save passes for this pane.
        /// </summary>
        public bool ValidationBeforeSave()
        {
            return true;
        }

        #endregion
    }
}
