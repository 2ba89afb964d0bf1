/*
 * Runs the right-hand pane that records a transfer of money out of the downloaded account. It
 * drives shared controls owned by UICtrl_OLBWorkflow: Initialize sets the title, read-only fields
 * and option radios, Fill copies date, payment and account name from the row selected on the left,
 * and Show and Hide toggle the pane's controls. As an ITransaction it reports its own fields to
 * TransactionCreator, so Save builds XML from itself and hands it to CreateQBTransaction. Its
 * target walk yields exactly one split line, and many other interface members are empty or return
 * fixed values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using OLB_Workflow.WPF.Model;
using Draw = System.Drawing;

namespace OLB_Workflow
{
    class TransferMoneyOutUI : IRightHandSideUI, ITransaction
    {
        /// <summary>
        /// Owner of every control this pane reads or changes; apart from its type and default
        /// location, the pane keeps no transaction values of its own.
        /// </summary>
        UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;
        /// <summary>
        /// Location of the transfer control when the pane was constructed; RepositionPanelUp
        /// returns the control to this Y.
        /// </summary>
        Draw.Point m_DefaultLocation;
        /// <summary>
        /// Fixed at MOTransfer and turned into the type string by GetTransactionTypeString.
        /// </summary>
        TxnType m_TxnType;

        public TransferMoneyOutUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            m_TxnType = TxnType.MOTransfer;
            m_DefaultLocation = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location;
        }

        /// <summary>
        /// This is called when the Right side data view was changed while the add-to-qb panel was in view,
        /// so that the controls of this data view can be updated to their previous RHS settings, if any.
        /// </summary>
        public void RestoreRHSStateAccountListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames)
        {
        }

        /// <summary>
        /// This method is called when the Right side data view was changed while the add-to-qb panel was in view,
        /// so that the controls of this data view can be updated to their previous RHS settings, if any.
        /// </summary>
        public void RestoreRHSStateQBNamesListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames)
        {
        }

        /// <summary>
        /// Returns true and leaves selectedNames untouched.
        /// </summary>
        public bool GetSelectedNamesIndexes(Hashtable selectedNames)
        {
            return true;
        }

        public void DoRefreshDataBindingsAfterAddNew()
        {
        }

        public void Initialize()
        {
            // Reading Handle makes Windows Forms create the control's window handle if it has none
            // yet, before the setters below run.
            _ = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Handle;
            
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Text = "Record a Transfer";
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = UIData.strShowOptionsShowMsg;
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Text = Resource.StrBtnTxtAddToQB;
            // Only the destination account is editable; it is the value GetAccount and
            // GetTargetAccount report when saving.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetToAccountEditable();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetFromAccountReadOnly();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetDateReadOnly();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SetAmountReadOnly();
            // The second radio starts checked and the fourth is blanked and hidden, leaving three
            // visible options.
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio2ButtonChecked(true);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio1ButtonText("Create a FenriVex Payment");
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio2ButtonText("Select an open bill to pay in FenriVex");
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio3ButtonText("Match to an existing FenriVex transaction");
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio4ButtonText("");
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio1Button(true);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio2Button(true);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio3Button(true);
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio4Button(false);

        }

        public void Show()
        {
            // Layout logic of the transfer control is suspended while the controls are shown and
            // resumed once afterwards.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.SuspendLayout();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Show();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Show();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Show();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Show();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.ResumeLayout();

        }

        /// <summary>
        /// Hides the same five controls Show displays without clearing their contents; Clear resets
        /// date, from-account and amount.
        /// </summary>
        public void Hide()
        {
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Hide();          
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Hide();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Hide();

        }

        public void Fill()
        {
            // Date and amount come from the row selected on the left-hand list, the money leaves
            // this account; the matching fields are set read-only in Initialize, so these values
            // are only ever set from that row.
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Date = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayment();
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.FromAccount = m_UICtrl_OLBWorkflow.GetOLBAccountLongName();
            
        }

        public void SaveCurrentView()
        {
        }

        public void RestoreCurrentView()
        {
        }

        /// <summary>
        /// The destination account is not reset and keeps whatever was typed.
        /// </summary>
        public  void Clear()
        {
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Date = "";
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.FromAccount = "";
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount = "";
        }
        #region MultipleTxnMethods
        //==========================================================================================
        // Multiple Txn processing
        //==========================================================================================
        /// <summary>
        /// One of the Add to QB view needs to create a QB transaction 
        /// </summary>
        /// <param name="strOLBTxnID"></param>
        /// <param name="renamingRulesData"></param>
        /// <returns></returns>
        public  bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            bool bSaveSuccess = false;
            // A new creator per call means the XML holds exactly this one OLBTransaction with its
            // single Line.
            TransactionCreator transactionCreator = new TransactionCreator();
            // This object is passed as the ITransaction, so the XML is built from the getters
            // below: the pane's date and amount, and the account typed as the one to transfer to.
            transactionCreator.AddTransaction(this, strOLBTxnID, renamingRulesData);
            string strQBTransaction = transactionCreator.CreateXMLTransactionString();
            bSaveSuccess = m_UICtrl_OLBWorkflow.CreateQBTransaction(strOLBTxnID, strQBTransaction, renamingRulesData);
            return bSaveSuccess;
        }


        /// <summary>
        /// Edit an existing QB transaction
        /// </summary>
        /// <param name="strOLBTxnID"></param>
        /// <param name="renamingRulesData"></param>
        public  void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            // Returns at once; editing an existing transaction does nothing in this pane.
            return;
        }

        public string GetEditMenuTitle()
        {
            return String.Empty;
        }


        #endregion

        #region OLB New Feature Code
        public  int GetRowIndexForCellInitiatingAddNew()
        {
            return -1;
        }

        /// <summary>
        /// Hands the transfer control and the given model to OlbRHViewHelper.LaunchRHView.
        /// </summary>
        public void LaunchRHView(OlbTransaction transaction)
        {
            OLB_Workflow.WPF.View.OlbRHViewHelper.LaunchRHView(m_UICtrl_OLBWorkflow.m_ctrlTransfer,
                                                transaction);
        }

        #region ITransaction Members

        public TransactionOption GetCurrentOptionSelection() 
        {
            TransactionOption optionSelected = TransactionOption.None;

            int optionSelectionIndex = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection(); ;

            // Any index from 1 to 4 maps to TransactionOption.CreateAPayment and every other index
            // leaves None; a selection of 2 gives CreateAPayment and 0 gives None.
            switch(optionSelectionIndex)
            {
                case 1: optionSelected = TransactionOption.CreateAPayment;
                    break;
                case 2: optionSelected = TransactionOption.CreateAPayment;
                    break;
                case 3: optionSelected = TransactionOption.CreateAPayment;
                    break;
                case 4: optionSelected = TransactionOption.CreateAPayment;
                    break;
            }

            return optionSelected;
        }

        /// <summary>
        /// Keeps the Y saved at construction and aligns X with the title label's left edge, so
        /// repeated calls give the same spot.
        /// </summary>
        public void RepositionPanelUp()
        {
            Draw.Point newLoc = m_DefaultLocation;
            newLoc.X = m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location = newLoc;
        }

        public void RepositionPanelDown()
        {
            RepositionPanelUp();
            // ctrlTxnOptions is not visible, but it has a height.
            int nyOffset = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Size.Height;

            // Moves the control down by that height from the spot set just above: with a default Y
            // of 40 and an options height of 90 it lands at Y 130, with X unchanged.
            Draw.Point newLoc = new Draw.Point();
            newLoc.Y = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location.Y + nyOffset;
            newLoc.X = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location.X;

            m_UICtrl_OLBWorkflow.m_ctrlTransfer.Location = newLoc;
        }

        /// <summary>
        /// Always empty, so the header's SpecialInstructions element is written empty.
        /// </summary>
        public string GetSpecialInstructions()
        {
            string strSpecialInstructions = "";
            return strSpecialInstructions;
        }

        public string GetDate()
        {
            string date = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Date;
            return date;
        }

        public string GetNumber()
        {
            string number = "";
            return number;
        }

        public string GetName()
        {
            string strName="";
            return strName;
        }

        public string GetAmount()
        {
            string strAmount = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount;
            return strAmount;
        }

        /// <summary>
        /// The header account and the line's target account both read ToAccount, so the XML carries
        /// the same account in both places.
        /// </summary>
        public string GetAccount()
        {
            string strAccount = m_UICtrl_OLBWorkflow.m_ctrlTransfer.ToAccount;
            return strAccount;
        }

        public string GetMemo()
        {
            string memo = "";
            return memo;
        }

        public string GetTransactionTypeString()
        {
            TxnTypeHelper txnHelper = TxnTypeHelper.GetInstance();
            return txnHelper.GetTranscationType(m_TxnType);
        }

        public TxnType GetTransactionType()
        {
            return m_TxnType;
        }

        /// <summary>
        /// Since SetNextTarget always returns TargetEnd, CreateTransactionInfo adds one line for
        /// TargetBegin here and then stops, so a transfer has exactly one split line.
        /// </summary>
        public TargetStatus SetFirstTarget()
        {
            TargetStatus tgtStatus = TargetStatus.TargetBegin;
            return tgtStatus;
        }

        public TargetStatus SetNextTarget()
        {
            TargetStatus tgtStatus = TargetStatus.TargetEnd;
            return tgtStatus;
        }


        public string GetTargetAccount()
        {
            string strPriorAccount = m_UICtrl_OLBWorkflow.m_ctrlTransfer.ToAccount;
            return strPriorAccount;
        }

        /// <summary>
        /// The line amount repeats the header amount, read from the same field.
        /// </summary>
        public string GetTargetAmount()
        {
            string strAmount = m_UICtrl_OLBWorkflow.m_ctrlTransfer.Amount;
            return strAmount;
        }

        public string GetTargetMemo()
        {
            string strMemo = "";
            return strMemo;
        }

        public string GetTargetName()
        {
            string strName = "";
            return strName;
        }

        public string GetTargetClass()
        {
            // Not supported for this mode yet
            string strAmount = "";
            return strAmount;
        }

        public string GetTargetBillable()
        {
            // Not supported for this mode yet
            string strBillable = "";
            return strBillable;
        }



        public string GetTargetCheckNumber()
        {
            // Not supported for this mode yet
            string strCheckNumber = "";
            return strCheckNumber;
        }

        public string GetTargetTransactionTypeString()
        {
            string strType = "";
            return strType;
        }

        public string GetTargetType()
        {
            string strTgtType = "";
            return strTgtType;
        }

        public string GetTargetRecNum()
        {
            string strRecNum = "";
            return strRecNum;
        }

        /// <summary>
        /// Unlike the other target getters, which return empty strings, Payment is UIData.strZero;
        /// TransactionTargetInfo adds no default for Payment, so this value is what the Line
        /// carries.
        /// </summary>
        public string GetTargetPayment()
        {
            string strPayment = UIData.strZero;
            return strPayment;
        }

        #endregion

        public string  GetPaneTypeName()
        {
            return (Resource.StrTransferMoneyOut);
        }

        #endregion


        /// <summary>
        /// Always returns true, so Save runs with no checks from this pane.
        /// </summary>
        public bool ValidationBeforeSave() {
           
           return true;
        }
    }
}
