/*
 * Drives the right-hand pane for recording a credit card credit from a downloaded item. Initialize
 * binds the payee, account and class lists and sets up the option radios, Fill copies the selected
 * left-hand item into the shared simple-transaction control, and Clear empties it again. Save and
 * Edit hand this object to TransactionCreator, which builds transaction XML that is passed to the
 * workflow control. The target methods walk the header row and then the split rows of the expenses
 * grid one at a time, keeping the current row and split index as shared state.
 * ValidationBeforeSave must run before Save, because it sets the flag that GetSpecialInstructions
 * reports.
 */
namespace OLB_Workflow
{
    using ManagedCommon.Model;
    using OLB_Workflow.WPF.View;
    using PelbeTec;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.XPath;

    internal class CreateCreditCardCreditUI : IRightHandSideUI, ITransaction
    {
        /// <summary>
        /// Starting split index before SetFirstTarget has run, so a SetNextTarget call made first
        /// would ask for index 0.
        /// </summary>
        private const int iInvalidRow = -1;
        /// <summary>
        /// Index stored by SetFirstTarget, so the first SetNextTarget moves on to split index 1.
        /// </summary>
        private const int iFirstRow = 0;
        /// <summary>
        /// Returned by GetEditMenuTitle; the two titles below are also used to format the discard
        /// prompt in Edit.
        /// </summary>
        private static readonly string m_EditMenuTitle = "Credit Card Credit";
        private static readonly string m_EditFormTitle = "Enter Credit Card Charges";
        private static readonly string m_RHSTitle = "Record a Credit Card Credit";
        /// <summary>
        /// Position of the simple-transaction control when this pane was built; both reposition
        /// methods start from it, so the moves never add up.
        /// </summary>
        private Point m_DefaultLocation;
        /// <summary>
        /// Written by SaveCurrentView and read by RestoreCurrentView, so the detail grid can be
        /// reopened after the pane is refilled.
        /// </summary>
        private bool m_bIsDetailedViewShown;
        protected TxnType m_TxnType;
        protected UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;
        protected UIDataProvider m_DataProvider;
        protected DataGridViewRow m_CurrentTargetRow;
        /// <summary>
        /// Grid index of the current split target; SetFirstTarget resets it to 0 and each
        /// SetNextTarget adds one before fetching the row.
        /// </summary>
        private int m_iNextSplitLine;
        /// <summary>
        /// Set true by SetFirstTarget and never reset in this class, so after the first walk the
        /// GetTarget methods no longer rewind on their own and callers must call SetFirstTarget to
        /// restart.
        /// </summary>
        private bool m_bCurrentRowSet = false;
        /// <summary>
        /// Set by ValidateAccountName and cleared by Initialize; when true GetSpecialInstructions
        /// adds the uncategorized account instruction to the saved XML.
        /// </summary>
        private bool m_bSaveUsingUncategorizedAccount = false;

        /// <summary>
        /// Takes the data provider and the simple-transaction control's current location from the
        /// workflow control, so that control must already be created and placed.
        /// </summary>
        public CreateCreditCardCreditUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
        {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
            this.m_DataProvider = m_UICtrl_OLBWorkflow.GetDataProvider();
            this.m_TxnType = TxnType.MOCCCredit;
            this.m_iNextSplitLine = iInvalidRow;
            this.m_bCurrentRowSet = false;
            this.m_bSaveUsingUncategorizedAccount = false;
            this.m_DefaultLocation = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Location;
        }

        #region IRightHandSideUI members

        /// <summary>
        /// Always empty for a credit, which also makes the last test in IsRowEmpty always pass.
        /// </summary>
        public string GetTargetCheckNumber()
        {
            string strNumber = "";
            return strNumber;
        }

        public virtual string GetPaneTypeName()
        {
            return Resource.StrCreditCardCredit;
        }

        /// <summary>
        /// These restore hooks do nothing for this pane, and GetSelectedNamesIndexes always reports
        /// success.
        /// </summary>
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

        /// <summary>
        /// Rebinds the same five lists as Initialize, but without the non-printable checks or any
        /// other setup, so the combo boxes pick up an entry that was just added.
        /// </summary>
        public void DoRefreshDataBindingsAfterAddNew()
        {
            System.Windows.Forms.BindingSource bindingSource = m_DataProvider.GetQBPayeesDataBinding();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetPayeeDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBPayeesDisplayMember());

            bindingSource = m_DataProvider.GetQBPayeesSplitTableDataBinding();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetSplitTablePayeeDataAndDisplay(bindingSource, m_DataProvider.GetQBPayeesSplitDisplayMember());

            bindingSource = m_DataProvider.GetQBAccountsDataBinding();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetAccountDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBAccountsDisplayMember());

            bindingSource = m_DataProvider.GetQBAccountsSplitTableDataBinding();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetSplitTableAccountDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBAccountsSplitDisplayMember());

            bindingSource = m_DataProvider.GetQBClassesSplitTableDataBinding();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetSplitTableClassDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBClassesSplitDisplayMember());
        }

        /// <summary>
        /// Prepares the pane before it is filled; any early return below leaves the remaining lists
        /// unbound and the options and grid untouched.
        /// </summary>
        public void Initialize()
        {
            #region see bug1563 for detail
            // this code section needs to be here in order to fix the bug1563
            IntPtr handle = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Handle; 
            #endregion

            // Layout and labels are set first, so even an early return below leaves the pane
            // titled as a credit card credit.
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetDefaultPositions();
            m_UICtrl_OLBWorkflow.SetAcceptAdd2QBButtonText(Resource.StrBtnTxtAddToQB);
            m_UICtrl_OLBWorkflow.SetRightSideTitleLabelText(m_RHSTitle);

            // Each list is fetched from the provider and then checked for non-printable characters
            // before it is bound; on detection the method stops at once.
            System.Windows.Forms.BindingSource bindingSource = m_DataProvider.GetQBPayeesDataBinding();
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected()) { return; }
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetPayeeDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBPayeesDisplayMember());

            bindingSource = m_DataProvider.GetQBPayeesSplitTableDataBinding();
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected()) { return; }
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetSplitTablePayeeDataAndDisplay(bindingSource, m_DataProvider.GetQBPayeesSplitDisplayMember());

            bindingSource = m_DataProvider.GetQBAccountsDataBinding();
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected()) { return; }
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetAccountDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBAccountsDisplayMember());

            bindingSource = m_DataProvider.GetQBAccountsSplitTableDataBinding();
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected()) { return; }
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetSplitTableAccountDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBAccountsSplitDisplayMember());

            bindingSource = m_DataProvider.GetQBClassesSplitTableDataBinding();
            if (m_UICtrl_OLBWorkflow.GetNonPrintableCharactersDetected()) { return; }
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetSplitTableClassDataBindingAndDisplay(bindingSource, m_DataProvider.GetQBClassesSplitDisplayMember());

            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetDefaultDisplay();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetAmountReadonly();

            // Brackets the option changes with the initializing flag, so the workflow control can
            // tell these setup changes from user selections.
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(true);
            // The radios are only reset when the options are in their default state, so a choice
            // the user already made is kept; the first radio is checked, which
            // GetCurrentOptionSelection maps to CreditCardCredit.
            if (m_UICtrl_OLBWorkflow.IsRHSShowOptionsInDefaultState())
            {
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio1ButtonChecked(true);
                m_UICtrl_OLBWorkflow.SetRHSShowOptionState(false, 1);
                m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = UIData.strShowOptionsShowMsg;
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio1ButtonText("Record a credit card credit in FenriVex");
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio2ButtonText("Record a credit card payment in FenriVex");
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio3ButtonText("Match to an existing FenriVex transaction");
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.SetRadio4ButtonText("");

                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio1Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio2Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio3Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio4Button(false);

                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio1Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio2Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.EnableRadio3Button(true);
                m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ShowRadio4Button(false);
            }
            // Runs whether or not the radios were reset, so the options panel is sized for
            // whichever buttons are visible.
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.ReSize();
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(false);

            // The expenses grid is emptied before its columns are rebuilt from the provider's
            // dictionary, so no rows from the previous item remain.
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.ClearGridExpenses();
            XPathNodeIterator dictionaryNodeIterator = m_DataProvider.GetXMLNodeIteratorDictionaryGridExpenses();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.InitializeGridExpenses(dictionaryNodeIterator, "");
            // The class column is hidden only when class tracking is off; its binding was still
            // set above.
            if (!m_DataProvider.IsUseClassTrackingPreferenceOn())
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.HideClassTableColumn(m_DataProvider.GetQBClassesColumnName());
            }

            // Clears the uncategorized-account choice from any earlier save and resets the
            // split-fill flag on the control, so each new item starts fresh.
            this.m_bSaveUsingUncategorizedAccount = false;
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.IsFirstTimeSplitAmountFilled = false;
        }

        /// <summary>
        /// Layout is suspended while the controls are shown, so the pane is laid out once on
        /// resume; focus starts in the payee combo box.
        /// </summary>
        public void Show()
        {
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SuspendLayout();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Show();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Show();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Show();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Show();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Show();

            m_UICtrl_OLBWorkflow.SetFirstTabControl(m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.m_ComboBoxQBNames);
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.ResumeLayout();
        }

        /// <summary>
        /// Hides the same controls Show displays, without clearing their contents.
        /// </summary>
        public void Hide()
        {
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Hide();
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Hide();
            m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Hide();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Hide();
            m_UICtrl_OLBWorkflow.m_ctrlOptionsArrow.Hide();
        }

        /// <summary>
        /// Limits the account list to the rows associated with the given payee by filtering the
        /// view on its long name.
        /// </summary>
        private void FillAccount(string strPayeeName)
        {
            DataView dataView = m_UICtrl_OLBWorkflow.GetOLBAccountAssociationView(strPayeeName);
            dataView.AllowDelete = true;
            dataView.AllowEdit = true;
            dataView.AllowNew = true;
            // Single quotes are doubled for the RowFilter string literal, so a name like A'B
            // becomes the filter QBLongName = 'A''B'; the trim is done after escaping, so leading
            // and trailing spaces are not matched.
            string strName = strPayeeName.Replace("'", "''");
            dataView.RowFilter = "QBLongName" + " = " + "'" + strName.Trim() + "'";
            string strDataSourceColumnLongName = OLBUIUtility.GetDataSourceColumnLongName();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetAccountDataViewAndDisplay(dataView, UIData.strQBLongAccountName, strDataSourceColumnLongName);
        }

        /// <summary>
        /// Copies the selected left-hand item into the simple-transaction control; it assumes a
        /// left-hand item is selected and that its payee and number getters return non-null
        /// strings.
        /// </summary>
        public virtual void Fill()
        {
            // The account is blanked before the payee branch, so an item without a long name never
            // keeps the previous item's account.
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strDate = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetAccountName("");
            // The payee and its associated account are filled only when the selected item has a
            // long name. Note that the long name is used as the payee name.
            if (String.IsNullOrEmpty(m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName()))
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetPayeeName("");
            }
            else
            {
                string strPayeeName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName();
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetPayeeName(strPayeeName);
                FillAccount(strPayeeName);
            }
            // An empty memo leaves the memo field as it was; Clear is what empties it.
            if (!String.IsNullOrEmpty(m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo()))
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strMemo = m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
            }

            // The download name falls back to the memo when the bank sent no payee.
            if (m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayee().Equals(""))
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strDownloadName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
            }
            else
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strDownloadName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayee();
            }

            // A credit lowers what is owed, so the amount is taken from the item's deposit column.
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strAmount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDeposit();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strNumber = m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber();
            // A number supplied with the download is locked; only an item without one lets the
            // user type a number.
            if (m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber().Equals(""))
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetNumberReadWrite();
            }
            else
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetNumberReadonly();
            }
            // Called last, once the payee and its filtered accounts are set.
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.ShowDetailGridWithAccountAssociation();
        }

        /// <summary>
        /// Pair with RestoreCurrentView: restoring only reopens the details when they were open, it
        /// never closes them.
        /// </summary>
        public void SaveCurrentView()
        {
            m_bIsDetailedViewShown = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.IsDetailedViewShown();
        }

        public void RestoreCurrentView()
        {
            if (m_bIsDetailedViewShown)
            {
                m_UICtrl_OLBWorkflow.ShowSimpleTransactionDetails();
            }
        }

        /// <summary>
        /// Empties every field Fill sets plus the source account and the grid rows; the grid
        /// columns built by Initialize stay in place.
        /// </summary>
        public void Clear()
        {
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strDate = "";
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetPayeeName("");
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strDownloadName = "";
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetAccountName("");
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strNumber = "";
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strAmount = "";
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strMemo = "";
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strSourceAccount = "";
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.ClearGridExpenses();
        }

        /// <summary>
        /// Builds the transaction XML from this pane's getters through TransactionCreator and
        /// returns whatever CreateQBTransaction reports; no validation happens here, so
        /// ValidationBeforeSave has to be called first.
        /// </summary>
        public bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            bool bRet = false;
            TransactionCreator txnCreator = new TransactionCreator();
            txnCreator.AddTransaction(this, strOLBTxnID, renamingRulesData);
            string strTransactionXML = txnCreator.CreateXMLTransactionString();
            bRet = m_UICtrl_OLBWorkflow.CreateQBTransaction(strOLBTxnID, strTransactionXML, renamingRulesData);
            return bRet;
        }

        /// <summary>
        /// Opens the entered transaction in the full edit form after the user is asked about
        /// discarding the pane's data.
        /// </summary>
        public void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            string discardPreFillMessage = String.Format(Resource.StrDiscardDataForPreFillOneTimeMessage, m_RHSTitle, m_EditFormTitle);
            // The edit goes ahead only when this call returns true; otherwise nothing is built and
            // the pane is left untouched.
            bool bRHSDirty = m_UICtrl_OLBWorkflow.HandleRHSDirtyStateForEdit(discardPreFillMessage);
            if (bRHSDirty)
            {
                TransactionCreator txnCreator = new TransactionCreator();
                txnCreator.AddTransaction(this, strOLBTxnID, renamingRulesData);
                string strTransactionXML = txnCreator.CreateXMLTransactionString();
                // The XML is built before the data is discarded, because the getters read the
                // control's fields and would otherwise return emptied values.
                m_UICtrl_OLBWorkflow.PreserveViewStateAndDiscardData();

                m_UICtrl_OLBWorkflow.EditTransactionUsingQBForm(GetPaneTypeName(), strTransactionXML);
            }
        }

        public string GetEditMenuTitle()
        {
            return m_EditMenuTitle;
        }

        /// <summary>
        /// Returns either an empty string or one XML element, depending on the flag set during
        /// validation.
        /// </summary>
        public string GetSpecialInstructions()
        {
            string strInstructions = "";
            if (this.m_bSaveUsingUncategorizedAccount)
            {
                strInstructions = "<UseUncategorizedExpenseAccount>TRUE</UseUncategorizedExpenseAccount>";
            }
            return strInstructions;
        }

        /// <summary>
        /// The header getters read straight from the simple-transaction control, so they reflect
        /// user edits made after Fill.
        /// </summary>
        public string GetDate()
        {
            string strDate = "";
            strDate = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strDate;
            return strDate;
        }

        public string GetNumber()
        {
            string strNumber = "";
            strNumber = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strNumber;
            return strNumber;
        }

        /// <summary>
        /// Name and account come from the combo box selections rather than the typed text fields.
        /// </summary>
        public string GetName()
        {
            string strName = "";
            strName = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetSelectedPayeeLongName();
            return strName;
        }

        public string GetAmount()
        {
            string strAmount = "";
            strAmount = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strAmount;
            return strAmount;
        }

        public string GetAccount()
        {
            string strAccount = "";
            strAccount = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetSelectedAccountLongName();
            return strAccount;
        }

        public string GetMemo()
        {
            string strMemo = "";
            strMemo = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strMemo;
            return strMemo;
        }

        /// <summary>
        /// Maps the fixed credit type, set in the constructor, to its string through the shared
        /// helper.
        /// </summary>
        public string GetTransactionTypeString()
        {
            TxnTypeHelper TypeHelper = TxnTypeHelper.GetInstance();
            return TypeHelper.GetTranscationType(m_TxnType);
        }

        /// <summary>
        /// Moves the control back to its captured default position, using the title label's X so
        /// the left edges line up.
        /// </summary>
        public void RepositionPanelUp()
        {
            Point pt = m_DefaultLocation;
            pt.X = m_UICtrl_OLBWorkflow.m_LabelRightSideTitle.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Location = pt;
        }

        /// <summary>
        /// Drops the control below the options panel: for a default Y of 40 and an options height
        /// of 120, the new Y is 160.
        /// </summary>
        public void RepositionPanelDown()
        {
            // Going through the default position first keeps repeated calls from pushing the
            // control further down each time.
            RepositionPanelUp();
            int iPanelHeight;
            Point pt;
            Size sizeTransactionOptions = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Size;
            iPanelHeight = sizeTransactionOptions.Height;
            pt = new System.Drawing.Point();
            Point pt2 = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Location;
            pt.Y = pt2.Y + iPanelHeight;
            pt.X = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Location.X;
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.Location = pt;
        }

        public TxnType GetTransactionType()
        {
            return m_TxnType;
        }

        /// <summary>
        /// Starts a walk over the expenses grid at its first row and returns TargetEnd, TargetEmpty
        /// or TargetBegin for it.
        /// </summary>
        public TargetStatus SetFirstTarget()
        {
            TargetStatus currentTargetStatus;
            m_CurrentTargetRow = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetFirstRow();
            // Must be set before IsRowEmpty runs, because IsRowEmpty calls the GetTarget methods,
            // which would otherwise call SetFirstTarget again without end.
            m_bCurrentRowSet = true;

            if (!IsRowValid())
            {
                currentTargetStatus = TargetStatus.TargetEnd;
            }
            else if (IsRowEmpty())
            {
                // An empty first row is reported as SetNextTarget reports one, so the caller
                // skips it and goes on to the split lines below it.
                currentTargetStatus = TargetStatus.TargetEmpty;
            }
            else
            {
                currentTargetStatus = TargetStatus.TargetBegin;
            }
            // Set whatever the status, so the next SetNextTarget asks for split index 1.
            this.m_iNextSplitLine = iFirstRow;

            return currentTargetStatus;
        }

        /// <summary>
        /// Advances to the next split row; a null row or the grid's new-row placeholder ends the
        /// walk with TargetEnd, and a row with no account, amount, memo, name or class gives
        /// TargetEmpty.
        /// </summary>
        public TargetStatus SetNextTarget()
        {
            ++this.m_iNextSplitLine;
            m_CurrentTargetRow = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetSplitRow(m_iNextSplitLine);

            TargetStatus currentTargetStatus;
            if (!IsRowValid())
            {
                currentTargetStatus = TargetStatus.TargetEnd;
            }
            else if (IsRowEmpty())
            {
                currentTargetStatus = TargetStatus.TargetEmpty;
            }
            else
            {
                currentTargetStatus = TargetStatus.TargetNext;
            }

            return currentTargetStatus;
        }

        /// <summary>
        /// With no valid current row the header account is used, so a transaction without split
        /// rows still yields a single target with the main account.
        /// </summary>
        public string GetTargetAccount()
        {
            SetTargetIfNotSet();
            string strAccountName = "";
            if (!IsRowValid())
            {
                strAccountName = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetSelectedAccountLongName();
            }
            else
            {
                if (this.m_CurrentTargetRow.Cells["AccountGridComboBox"].Value != null)
                {
                    strAccountName = m_CurrentTargetRow.Cells["AccountGridComboBox"].Value.ToString();
                    // An empty committed value falls back to the text in the cell's editor, so a
                    // selection not yet committed is still read.
                    if (strAccountName == "")
                    {
                        strAccountName = m_CurrentTargetRow.Cells["AccountGridComboBox"].EditedFormattedValue as String;
                    }
                }
                else
                {
                    //added for safety
                    try
                    {
                        strAccountName = m_CurrentTargetRow.Cells["AccountGridComboBox"].EditedFormattedValue as String;
                    }
                    catch (Exception) { }
                }
            }
            return strAccountName;
        }

        /// <summary>
        /// Falls back to the header amount when there is no valid row, matching GetTargetAccount; a
        /// row with a null amount cell gives an empty string.
        /// </summary>
        public string GetTargetAmount()
        {
            SetTargetIfNotSet();
            string strAmount = "";
            if (!IsRowValid())
            {
                strAmount = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strAmount;
            }
            else
            {
                if (this.m_CurrentTargetRow.Cells["AmountGridTextBox"].Value != null)
                {
                    strAmount = this.m_CurrentTargetRow.Cells["AmountGridTextBox"].Value.ToString();
                }
            }
            return strAmount;
        }

        /// <summary>
        /// Memo, name and class have no header fallback and return empty when there is no valid
        /// row.
        /// </summary>
        public string GetTargetMemo()
        {
            SetTargetIfNotSet();
            string strMemo = "";
            if (IsRowValid())
            {
                if (this.m_CurrentTargetRow.Cells["MemoGridTextBox"].Value != null)
                {
                    strMemo = this.m_CurrentTargetRow.Cells["MemoGridTextBox"].Value.ToString();
                }
            }
            return strMemo;
        }

        public string GetTargetName()
        {
            SetTargetIfNotSet();
            string strName = "";
            if (IsRowValid() && this.m_CurrentTargetRow.Cells["CustomerJobGridComboBox"].Value != null)
            {
                strName = this.m_CurrentTargetRow.Cells["CustomerJobGridComboBox"].Value.ToString();
            }
            return strName;
        }

        public string GetTargetClass()
        {
            SetTargetIfNotSet();
            string strClass = "";
            if (IsRowValid() && this.m_CurrentTargetRow.Cells["ClassGridComboBox"].Value != null)
            {
                strClass = this.m_CurrentTargetRow.Cells["ClassGridComboBox"].Value.ToString();
            }
            return strClass;
        }

        /// <summary>
        /// Unlike the other target getters, this one also checks the status from SetTargetIfNotSet;
        /// that status is TargetNone once a row has been set, so normally only the row check and
        /// cell value decide.
        /// </summary>
        public string GetTargetBillable()
        {
            string strBillable = "";
            if (TargetStatus.TargetEnd != SetTargetIfNotSet() && IsRowValid() && m_CurrentTargetRow.Cells["BillableGridCheckBox"].Value != null)
            {
                strBillable = this.m_CurrentTargetRow.Cells["BillableGridCheckBox"].Value.ToString();
            }
            return strBillable;
        }

        public string GetTargetTransactionTypeString()
        {
            string strTransactionType = "";
            return strTransactionType;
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
        /// Always the shared zero value, never read from the grid.
        /// </summary>
        public string GetTargetPayment()
        {
            string strPayment = UIData.strZero;
            return strPayment;
        }

        /// <summary>
        /// A row counts as valid only when it exists and is not the grid's new-row placeholder.
        /// </summary>
        private bool IsRowValid()
        {
            bool bRowValid = true;
            if ((null == m_CurrentTargetRow) || (m_CurrentTargetRow.IsNewRow))
            {
                bRowValid = false;
            }
            return bRowValid;
        }

        /// <summary>
        /// True when every target field is empty; the account and amount checks can return header
        /// values when the row is invalid, but callers only ask this after IsRowValid passed.
        /// </summary>
        private bool IsRowEmpty()
        {
            return (("" == GetTargetAccount()) &&
                    ("" == GetTargetAmount()) &&
                    ("" == GetTargetMemo()) &&
                    ("" == GetTargetName()) &&
                    ("" == GetTargetClass()) &&
                    ("" == GetTargetCheckNumber()));
        }

        /// <summary>
        /// Starts the walk lazily when a GetTarget method is called first; returns TargetNone when
        /// a row was already set.
        /// </summary>
        private TargetStatus SetTargetIfNotSet()
        {
            TargetStatus retStatus = TargetStatus.TargetNone;
            if (!m_bCurrentRowSet)
            {
                retStatus = SetFirstTarget();
            }
            return retStatus;
        }

        public int GetRowIndexForCellInitiatingAddNew()
        {
            return m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.m_DataGridViewExpenses.GetRowIndexForCellInitiatingAddNew();
        }

        public void LaunchRHView(WPF.Model.OlbTransaction transaction)
        {
            OlbRHViewHelper.LaunchRHView(m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction, transaction);
        }

        /// <summary>
        /// Maps the selected radio, numbered from 1, to an option; 4 and any other index give None.
        /// </summary>
        public TransactionOption GetCurrentOptionSelection()
        {
            TransactionOption selection = TransactionOption.None;
            int index = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            switch (index)
            {
                case 1:
                    selection = TransactionOption.CreditCardCredit;
                    break;
                case 2:
                    selection = TransactionOption.CreditCardPayment;
                    break;
                case 3:
                    selection = TransactionOption.FindAMatchMoneyOut;
                    break;
                case 4:
                    selection = TransactionOption.None;
                    break;
            }

            return selection;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure; ValidateAccountName may show a
        /// message and sets the uncategorized flag used later by Save.
        /// </summary>
        public bool ValidationBeforeSave()
        {
            if (!ValidatePayeeName()) { return false; }
            if (!ValidateAccountName()) { return false; }
            if (!ValidateRunningTotalOfSplit()) { return false; }

            return m_UICtrl_OLBWorkflow.ValidateTransactionInfo();
        }

        /// <summary>
        /// Only checked when the grid has a first row; the header amount must then equal the
        /// control's running total exactly, for example 50.00 against splits of 30.00 and 15.00
        /// fails.
        /// </summary>
        private bool ValidateRunningTotalOfSplit()
        {
            DataGridViewRow rowIter = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetFirstRow();
            if (rowIter == null)
            {
                return true;
            }

            try
            {
                string strAmount = GetAmount();
                // An amount that does not parse as a decimal, such as an empty string, throws and
                // goes to the catch below, which shows the invalid amount message.
                decimal parentSetDecimal = Convert.ToDecimal(strAmount);
                decimal totalAmountInRHS = m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.GetRunningTotal();
                if (parentSetDecimal != totalAmountInRHS)
                {
                    CustomMessageBox.Show("The total amount does not match the downloaded transaction amount!");
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                CustomMessageBox.Show("Invalid amount value, please correct it!");
                return false;
            }
        }

        /// <summary>
        /// Always passes for this pane.
        /// </summary>
        private bool ValidatePayeeName()
        {
            return true;
        }

        //bug1906, always make sure that account name is checked w.r.t default settings
        private bool ValidateAccountName()
        {
            bool bValid = false;
            // When an account is required, the helper decides validity and whether the
            // uncategorized account should be used; otherwise the check passes and the flag keeps
            // its value from Initialize or an earlier validation.
            if (m_UICtrl_OLBWorkflow.IsAccountRequired())
            {
                UncategorizedExpenseAccountHelper helper = new UncategorizedExpenseAccountHelper(this);
                helper.DisplayUncategorizedAccountMessage();
                this.m_bSaveUsingUncategorizedAccount = helper.IsUseUncategorizedAccount();

                bValid = helper.IsValidAccount();
            }
            else
            {
                bValid = true;
            }

            return bValid;
        }

        #endregion

    }
}
