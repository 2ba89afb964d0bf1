using System;
using System.Collections;
using System.Windows.Forms;
namespace OLB_Workflow
{
    /// <summary>
    /// Drives the shared credit card payment panel owned by the workflow control. It fills the
    /// panel from the selected left-hand item and sets up the option radios. Through its
    /// ITransaction getters it supplies the field values that TransactionCreator turns into XML for
    /// saving or editing.
    /// </summary>
    class CreateCreditCardPaymentUI : IRightHandSideUI, ITransaction
    {

        #region private members

        // constant variables
        static readonly string m_EditMenuTitle     = "Transfer";
        /// <summary>
        /// Used only as the second format argument of the discard prompt built in Edit.
        /// </summary>
        static readonly string m_EditFormTitle     = "Transfer Funds Between Accounts";
        /// <summary>
        /// Serves both as the right-side title label text set in Initialize and as the first format
        /// argument of the discard prompt in Edit.
        /// </summary>
        static readonly string m_RHSTitle = "Record a Credit Card Payment";

        /// <summary>
        /// -1 lies outside any zero-based row index, so callers can tell that no row started the
        /// add-new.
        /// </summary>
        private const int iInvalidRow = -1;
        private const int iFirstRow = 0;

        /// <summary>
        /// Captured once in the constructor. RepositionPanelUp always takes its Y from here, and
        /// RepositionPanelDown first calls RepositionPanelUp, so repeated moves down never add
        /// their offsets together.
        /// </summary>
        private System.Drawing.Point m_DefaultLocation;
        /// <summary>
        /// Written by SaveCurrentView and read by RestoreCurrentView. It is false until the first
        /// save, so a restore before any save shows nothing extra.
        /// </summary>
        private bool m_bIsDetailedViewShown;

        #endregion

        #region protected members

        /// <summary>
        /// Fixed to MICCPayment by the constructor. GetTransactionType returns it, and
        /// GetTransactionTypeString maps it to text.
        /// </summary>
        protected TxnType m_TxnType;
        
        protected UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;               
        
        /// <summary>
        /// Fetched once from the workflow control. It supplies the payee and account bindings and
        /// their display members.
        /// </summary>
        protected UIDataProvider m_DataProvider;

        #endregion

        #region private methods
        /// <summary>
        /// Rewritten by ValidateAccountName on every validation and read by GetSpecialInstructions.
        /// The instructions therefore reflect the most recent validation run, and they are empty
        /// before any validation.
        /// </summary>
        private bool m_bSaveUsingUncategorizedAccount;

        #endregion

        #region public constructors
        /// <summary>
        /// The workflow control's m_ctrlCCPaymentTransaction must already exist, since its Location
        /// is read here to become the default position.
        /// </summary>
        public CreateCreditCardPaymentUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            m_DataProvider = m_UICtrl_OLBWorkflow.GetDataProvider();
            m_TxnType = TxnType.MICCPayment;
            m_bSaveUsingUncategorizedAccount = false;
            m_DefaultLocation = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Location;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Virtual. Edit passes this value to EditTransactionUsingQBForm to pick the form.
        /// </summary>
        public virtual string GetPaneTypeName()
        {
            return Resource.StrCreditCardPayment;
        }

        /// <summary>
        /// Does nothing for this pane: no selections are restored when the account list changes.
        /// </summary>
        public void RestoreRHSStateAccountListChanged(
            TransactionInfo currentTransactionInfo, Hashtable selectedNames)
        {
        }

        /// <summary>
        /// Does nothing for this pane: no selections are restored when the names list changes.
        /// </summary>
        public void RestoreRHSStateQBNamesListChanged(
            TransactionInfo currentTransactionInfo, Hashtable selectedNames)
        {
        }

        /// <summary>
        /// Reports success without reading or filling selectedNames.
        /// </summary>
        public bool GetSelectedNamesIndexes(Hashtable selectedNames)
        {
            return true;
        }

        /// <summary>
        /// Rebinds the payee combo first and then the account combo, so entries added through
        /// add-new appear in both lists.
        /// </summary>
        public void DoRefreshDataBindingsAfterAddNew()
        {
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetPayeeDataBindingAndDisplay(
                m_DataProvider.GetQBPayeesDataBinding(),
                m_DataProvider.GetQBPayeesDisplayMember());
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetAccountDataBindingAndDisplay(
                m_DataProvider.GetQBAccountsDataBinding(),
                m_DataProvider.GetQBAccountsDisplayMember());

        }
        /// <summary>
        /// The setup order is: handle, button and title text, payee binding, account binding, then
        /// the read-only amount and the option radios. Either early return below stops before
        /// SetRHSInitilizing(true), so that flag is never left set by a return.
        /// </summary>
        public void Initialize()
        {
            // force creation of the control handle
            System.IntPtr pnl = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Handle;

            m_UICtrl_OLBWorkflow.SetAcceptAdd2QBButtonText(Resource.StrBtnTxtAddToQB);
            m_UICtrl_OLBWorkflow.SetRightSideTitleLabelText(m_RHSTitle);

            // The non-printable flag is read after each fetch. A fetch that sets the flag stops
            // the setup before that binding reaches the control, and before anything later runs.
            BindingSource binding = m_DataProvider.GetQBPayeesDataBinding();
            // This checks for non-printable characters and sets flag accordingly
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected())
                return;
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetPayeeDataBindingAndDisplay(binding,
                m_DataProvider.GetQBPayeesDisplayMember());

            binding = m_DataProvider.GetQBAccountsDataBinding();
            // This checks for non-printable characters and sets flag accordingly
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected())
                return;
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetAccountDataBindingAndDisplay(binding,
                m_DataProvider.GetQBAccountsDisplayMember());

            // The amount comes from the downloaded deposit in Fill and cannot be typed over.
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetAmountReadonly();

            // Set true only around the option radio setup and cleared again right after ReSize.
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(true);


            // The radios are configured only when the options are in their default state.
            // Otherwise the radio setup already on the shared options control is kept.
            if (m_UICtrl_OLBWorkflow.IsRHSShowOptionsInDefaultState())
            {
                // Radio 2 is preselected. GetCurrentOptionSelection maps index 2 to
                // CreditCardPayment, which is this pane's own option.
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio2ButtonChecked(true);

                // by default options panel is in close state
                m_UICtrl_OLBWorkflow.SetRHSShowOptionState(false, 2);

                m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = UIData.strShowOptionsShowMsg;
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.
                    SetRadio1ButtonText("Record a credit card credit in FenriVex");

                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.
                    SetRadio2ButtonText("Record a credit card payment in FenriVex");

                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.
                    SetRadio3ButtonText("Match to an existing FenriVex transaction");

                // The fourth radio gets no text and is hidden and disabled below. Its index maps
                // to None in GetCurrentOptionSelection in any case.
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio4ButtonText("");

                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio1Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio2Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio3Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio4Button(false);
                
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio1Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio2Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio3Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio4Button(false);
            }
            // Runs whether or not the default-state block ran, so the options control is always
            // resized before initialization ends.
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ReSize();
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(false);
        }

        public void Show()
        {
            // Layout of the simple transaction control is suspended while the five controls are
            // shown, and resumed after the first tab stop is set.
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SuspendLayout();

            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Show();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Show();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Show();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Show();
             
            // Tabbing starts at the account combo of the credit card panel.
            m_UICtrl_OLBWorkflow.SetFirstTabControl(m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.m_ComboBoxQBAccount);
            
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.ResumeLayout();

        }

        /// <summary>
        /// Hides the same five controls that Show shows. It does not touch the tab order or layout
        /// suspension.
        /// </summary>
        public void Hide()
        {
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Hide();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Hide();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Hide();
        }

        /// <summary>
        /// Virtual. Copies the date, payee, memo, download name, amount and number from the
        /// selected left-hand item into the panel.
        /// </summary>
        public virtual void Fill()
        {
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Date =
        m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            // An empty long name clears the payee, so no unmatched name is prefilled. Otherwise
            // the payee comes from the item's matched long name.
            if (m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName().Equals(""))
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.PayeeName = "";
            else
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.PayeeName =
                    m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName();
            // The memo is reset first. A null or empty item memo then leaves it blank rather than
            // keeping an earlier item's memo.
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Memo = "";
            if (!String.IsNullOrEmpty(m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo()))
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Memo =
                    m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
            // With no downloaded payee, the memo stands in as the download name. For example,
            // payee "" and memo "ACH PMT" give a DownloadName of "ACH PMT".
            if (m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayee().Equals(""))
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.DownloadName =
                    m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
            else
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.DownloadName =
                    m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayee();
            // The amount is taken from the item's deposit value, matching the read-only amount set
            // in Initialize.
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Amount =
                m_UICtrl_OLBWorkflow.GetLHSSelectedItemDeposit();

            // A downloaded number is shown and locked. An empty number leaves the field editable
            // so one can be typed.
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Number = m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber();
            if (m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber().Equals(""))
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetNumberReadWrite();
            else
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SetNumberReadonly();
        }

        /// <summary>
        /// Records whether the detailed view is open, so that RestoreCurrentView can reopen it
        /// later.
        /// </summary>
        public void SaveCurrentView()
        {
            m_bIsDetailedViewShown = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.IsDetailedViewShown();
        }

        /// <summary>
        /// Only reopens the details. A false flag leaves the view as it is and does not close
        /// anything.
        /// </summary>
        public void RestoreCurrentView()
        {
            if (m_bIsDetailedViewShown)
                m_UICtrl_OLBWorkflow.ShowSimpleTransactionDetails();
        }

        /// <summary>
        /// Blanks the seven editable fields. DownloadName is not touched.
        /// </summary>
        public void Clear()
        {
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Date = "";
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.PayeeName = "";
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Account = "";
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Number = "";
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Amount = "";
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Memo = "";
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.SourceAccount = "";
        }

        #region ITransaction Members

        /// <summary>
        /// TransactionCreator builds the XML from this object's getters, and the result of
        /// CreateQBTransaction is returned unchanged. The uncategorized flag behind
        /// GetSpecialInstructions is only refreshed by ValidationBeforeSave.
        /// </summary>
        public bool Save(string strOLBTxnID,
            RenamingRulesData renamingRulesData)
        {
            bool bRetVal = false;
            TransactionCreator tc = new TransactionCreator();
            tc.AddTransaction(this, strOLBTxnID, renamingRulesData);
            string strXML = tc.CreateXMLTransactionString();
            bRetVal = m_UICtrl_OLBWorkflow.CreateQBTransaction(strOLBTxnID, strXML, renamingRulesData);
            return bRetVal;
        }

        /// <summary>
        /// Nothing happens unless HandleRHSDirtyStateForEdit accepts the prompt. The XML is built
        /// before PreserveViewStateAndDiscardData, so the field values are captured before that
        /// call runs.
        /// </summary>
        public void Edit(string strOLBTxnID,
            RenamingRulesData renamingRulesData)
        {
            string messageString = string.Format(Resource.StrDiscardDataForPreFillOneTimeMessage, m_RHSTitle, m_EditFormTitle);
            bool bLegalTransaction = m_UICtrl_OLBWorkflow.HandleRHSDirtyStateForEdit(messageString);

            if (bLegalTransaction)
            {
                TransactionCreator tc = new TransactionCreator();
                tc.AddTransaction(this, strOLBTxnID, renamingRulesData);
                string strXML = tc.CreateXMLTransactionString();
                m_UICtrl_OLBWorkflow.PreserveViewStateAndDiscardData();
                m_UICtrl_OLBWorkflow.EditTransactionUsingQBForm(GetPaneTypeName(), strXML);
            }
        }

        public string GetEditMenuTitle()
        {
            return m_EditMenuTitle;
        }

        /// <summary>
        /// Returns the UseUncategorizedIncomeAccount element set to TRUE when the last validation
        /// chose the uncategorized account. Otherwise it returns an empty string.
        /// </summary>
        public string GetSpecialInstructions()
        {
            string strSpecialInstructions = "";

            if (m_bSaveUsingUncategorizedAccount)
            {
                strSpecialInstructions =
                    "<UseUncategorizedIncomeAccount>TRUE</UseUncategorizedIncomeAccount>";
            }

            return strSpecialInstructions;
        }

        public string GetDate()
        {
            string strDate = "";
            strDate = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Date;
            return strDate;
        }

        public string GetNumber()
        {
            string strNumber = "";
            strNumber = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Number;
            return strNumber;
        }

        /// <summary>
        /// Uses the selected payee's long name rather than the PayeeName text.
        /// </summary>
        public string GetName()
        {
            string strName = "";
            strName = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.GetSelectedPayeeLongName();
            return strName;
        }

        public string GetAmount()
        {
            string strAmount = "";
            strAmount = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Amount;
            return strAmount;
        }

        public string GetAccount()
        {
            string strAccount = "";
            strAccount = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Account;
            return strAccount;
        }

        public string GetMemo()
        {
            string strMemo = "";
            strMemo = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Memo;
            return strMemo;
        }

        /// <summary>
        /// The singleton helper maps the fixed m_TxnType to its string form.
        /// </summary>
        public string GetTransactionTypeString()
        {
            TxnTypeHelper txnHelper = TxnTypeHelper.GetInstance();
            return txnHelper.GetTranscationType(m_TxnType);
        }

        /// <summary>
        /// Keeps the default Y but aligns X with the right-side title label.
        /// </summary>
        public void RepositionPanelUp()
        {
            System.Drawing.Point p = m_DefaultLocation;
            p.X  = m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Location = p;
                                    
        }

        /// <summary>
        /// The panel drops by the options control's height from the reset position. For example, a
        /// default Y of 40 and an options height of 120 give a Y of 160, while X matches the value
        /// RepositionPanelUp set.
        /// </summary>
        public void RepositionPanelDown()
        {
            RepositionPanelUp();

            int height;
            height = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Size.Height;
            System.Drawing.Point p = new System.Drawing.Point();
            p.Y = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Location.Y + height;

            p.X = m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Location = p;
        }

        public TxnType GetTransactionType()
        {
            return m_TxnType;
        }

        /// <summary>
        /// There is one target only. Both target steps return TargetEnd at once, so the target
        /// getters describe that single target.
        /// </summary>
        public TargetStatus SetFirstTarget()
        {
            return TargetStatus.TargetEnd;
        }

        public TargetStatus SetNextTarget()
        {
            return TargetStatus.TargetEnd;
        }

        /// <summary>
        /// The target account is the selected account's long name, not the Account text. The target
        /// amount repeats the main amount.
        /// </summary>
        public string GetTargetAccount()
        {
            string strAccount =
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.GetSelectedAccountLongName();
            return strAccount;
        }

        public string GetTargetAmount()
        {
            string strAmount =
            m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction.Amount;
            return strAmount;
        }

        /// <summary>
        /// The target memo, name, class, billable, check number, type, record number and
        /// transaction type are all empty strings for this pane.
        /// </summary>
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
            string strClass = "";
            return strClass;
        }

        public string GetTargetBillable()
        {
            string strBillable = "";
            return strBillable;
        }

        public string GetTargetCheckNumber()
        {
            string strCheckNumber = "";
            return strCheckNumber;
        }

        public string GetTargetType()
        {
            string strType = "";
            return strType;
        }

        public string GetTargetRecNum()
        {
            string strRecNum = "";
            return strRecNum;
        }

        /// <summary>
        /// The target payment is always UIData.strZero.
        /// </summary>
        public string GetTargetPayment()
        {
            string strPayment = UIData.strZero;
            return strPayment;
        }

        public string GetTargetTransactionTypeString()
        {
            string strTransactionType = "";
            return strTransactionType;
        }

        bool IsRowValid()
        {
            return false ;
        }

        /// <summary>
        /// Delegates to SetFirstTarget, so it returns TargetEnd.
        /// </summary>
        TargetStatus SetTargetIfNotSet()
        {
            return SetFirstTarget();
        }

        /// <summary>
        /// Returns index is invalid for the RHS 
        /// since AddNew cell does not belong to the QB auto complete.
        /// </summary>
        public int GetRowIndexForCellInitiatingAddNew()
        {
            return iInvalidRow;
        }

        #endregion

        #region IRightHandSideUI Members



        /// <summary>
        /// Hands the credit card panel and the transaction to the helper that opens the right-hand
        /// view.
        /// </summary>
        public void LaunchRHView(OLB_Workflow.WPF.Model.OlbTransaction transaction)
        {
            OLB_Workflow.WPF.View.OlbRHViewHelper.LaunchRHView(m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction, transaction);
        }
        #endregion

        #region IRightHandSideUI Members


        public TransactionOption GetCurrentOptionSelection()
        {
            TransactionOption option = TransactionOption.None;

            int iIndex = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            // Index 1 maps to a credit, 2 to a payment and 3 to a match, as the options of a credit
            // card's money-in rows are listed. Index 4 and any other value, including no
            // selection, give None.
            switch(iIndex)
            {
                    case 1:
                    option = TransactionOption.CreditCardCredit;
                    break;
                    case 2:
                    option =  TransactionOption.CreditCardPayment;
                    break;
                    case 3:
                    option =  TransactionOption.FindAMatchMoneyIn;
                        break;
                    case 4:
                    option =  TransactionOption.None;
                    break;

            }
            return option;
        }

        #endregion


        /// <summary>
        /// Shows the helper's message, records whether the uncategorized account is to be used, and
        /// then returns the helper's account validity. The flag is updated even when the account
        /// turns out to be invalid.
        /// </summary>
        private bool ValidateAccountName()
        {
            bool bIsValid = false;

            UncategorizedCreditCardPaymentAccountHelper accHelper
                = new UncategorizedCreditCardPaymentAccountHelper(this);

            accHelper.DisplayUncategorizedAccountMessage();

            if (accHelper.IsUseUncategorizedAccount())
                m_bSaveUsingUncategorizedAccount = true;
            else
                m_bSaveUsingUncategorizedAccount = false;

            bIsValid = accHelper.IsValidAccount();

            return bIsValid;
        }

        /// <summary>
        /// The account check runs before the general transaction check, and the first failure
        /// returns false. Because the account check runs first, the uncategorized flag is updated
        /// even if the later check fails.
        /// </summary>
        public bool ValidationBeforeSave()
        {
            if (!ValidateAccountName())
                    return false;

            // ticket Bug 57962
            if (!m_UICtrl_OLBWorkflow.ValidateTransactionInfo())
                return false;

            return true;
        }


        #endregion
    }
}
