/*
 * Hosts the entry form for one bank transaction: the user picks a payee and an account, and can
 * open a detail grid that splits the amount across several account lines. Payee events from the
 * names combo box are deferred with BeginInvoke into HandlePayeeChanged, which caches the
 * formatted name, raises PayeeNameChanged and then calls the host's open-bills delegate. Account
 * events cache the formatted text, copy it into the first grid row and raise AccountChanged. The
 * flags m_bIsDetailsGridViewSet and m_bHasSplitLines record whether the grid view is open and
 * whether it holds several accounts; ShowDetailsGrid and HideDetailsGrid switch views, lay the
 * controls out again and carry the account between the combo box and the grid. Grid edits
 * recompute the running total and the current row's Billable cell. InitializeGridExpenses and the
 * data-binding setters must run before SetAccountDataViewAndDisplay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using PelbeTec.Resources;

namespace PelbeTec
{
    /// <summary>
    /// Designer fields and InitializeComponent sit at the bottom of this class, so every control
    /// used above is created when the constructor runs InitializeComponent.
    /// </summary>
    public class SimpleTransaction : UserControl
    {
        /// <summary>
        /// Set by ShowDetailsGrid and cleared by HideDetailsGrid and SetDefaultDisplay. It limits
        /// the one-time ShowDetails and MoveObjectsDown calls to the first switch, and Resize uses
        /// it to pick the amount-field layout.
        /// </summary>
        private bool m_bIsDetailsGridViewSet = false;
        /// <summary>
        /// Sum of the grid's amount cells as last computed by UpdateExpensesTotal.
        /// ClearGridExpenses resets it to zero, and GetRunningTotal returns it without recomputing.
        /// </summary>
        private Decimal m_gridViewExpenseTotal;
        /// <summary>
        /// Row count of the last view given to SetAccountDataViewAndDisplay. It selects the branch
        /// there: 0 clears the grid, 1 stays in simple mode, and 2 or more fills the grid.
        /// </summary>
        private int m_acctAssociationCount;

        /// <summary>
        /// The host assigns the target; SendPayeeChanged invokes it with true to move forward and
        /// false to move backward.
        /// </summary>
        public delegate void D_TabToNextControl(bool bForward);

        public D_TabToNextControl m_FunTabToNextControl;

        public delegate void D_ClearPreviouslySelectedPayee();

        /// <summary>
        /// Invoked, when set, by the programmatic text-change handler just before the payee change
        /// is queued.
        /// </summary>
        public D_ClearPreviouslySelectedPayee m_FunClearPreviouslySelectedPayee;

        public delegate void D_HandlePossibleOpenBillsForChangedVendor();

        /// <summary>
        /// Invoked, when set, at the end of every HandlePayeeChanged, after the payee name has been
        /// cached and PayeeNameChanged raised.
        /// </summary>
        public D_HandlePossibleOpenBillsForChangedVendor m_FunHandlePossibleOpenBillsForChangedVendor;

        // Delegate for Grid dynamic rows and columns
        public delegate void D_HandleAutoCalcInNewRow(int nRowIndex);

        public D_HandleAutoCalcInNewRow m_FunHandleAutoCalcInNewRow;
        /// <summary>
        /// Pixel offsets read by MoveObjectsUp and MoveObjectsDown; the constructor sets them
        /// before its first MoveObjectsUp call.
        /// </summary>
        private Int32 m_nOffsetX;
        private Int32 m_nOffsetY;
        private Int32 m_nSpacerOffset;

        /// <summary>
        /// Payee and account last seen by UpdateRowData. They are shared by all grid rows, and
        /// Billable is recomputed only when either one differs from these values.
        /// </summary>
        private string m_strLastSelectedPayee = string.Empty;
        private string m_strLastSelectedAccount = string.Empty;

        /// <summary>
        /// True when the grid holds several account lines. The multi-row branch of
        /// SetAccountDataViewAndDisplay sets it, HideDetailsGrid sets or clears it by counting
        /// accounts, and ClearGridExpenses clears it.
        /// </summary>
        private bool m_bHasSplitLines;

        //The number of user entered numbers before for a split to be activated
        private static readonly int MINIMUM_LINES_FOR_A_SPLIT = 2;
        /// <summary>
        /// UpdateRemoveButton enables Remove only when the row count exceeds this value: 1 row
        /// leaves the button disabled, 2 rows enable it.
        /// </summary>
        private static readonly int MINIMUM_ROW_COUNT = 1;

        #region QB Names & Accounts Combo Boxes

        /// <summary>
        /// Constructor order: create the controls, set the layout offsets, hook the combo and grid
        /// delegates, empty the grid, then apply the simple-mode layout.
        /// </summary>
        public SimpleTransaction()
        {
            // Must come first, since every later statement uses controls created there.
            InitializeComponent();

            m_nOffsetX = 13; //left margin
            m_nOffsetY = 53; //top margin
            m_nSpacerOffset = 10;

            // Starts the total at zero; ClearGridExpenses below assigns it again.
            m_gridViewExpenseTotal = new Decimal(0.00);
            
            // With ValueMember equal to DisplayMember, the value of the selected item is its
            // displayed text.
            m_ComboBoxAccounts.ValueMember = m_ComboBoxAccounts.DisplayMember;
            m_ComboBoxQBNames.ValueMember = m_ComboBoxQBNames.DisplayMember;
            // The combo boxes and the grid ask for their top index through these callbacks. Each
            // callback forwards to GetTopIndexDelegate and returns -1 until the host sets it.
            m_ComboBoxQBNames.FuncGetTopIndex = new ComboBoxQB.D_GetComboBoxTopIndex(GetNameTopIndex);
            m_ComboBoxAccounts.FuncGetTopIndex = new ComboBoxQB.D_GetComboBoxTopIndex(GetAccountTopIndex);
            this.m_DataGridViewExpenses.AccountTopIndex = new ComboBoxQB.D_GetComboBoxTopIndex(GetAccountTopIndex);

            // CellEndEdit raises this event through BeginInvoke, so MaintainRows runs after the
            // edit has finished.
            m_FuncMaintainGridRows += new D_MaintainGridRows(MaintainRows);

            // Resets rows, total label, split flags and the first-time amount flag so the control
            // starts empty.
            ClearGridExpenses();

            // The grid can request a billable refresh through this delegate, in addition to the
            // cell events handled below.
            this.m_DataGridViewExpenses.m_pFuncUpdateRowData += new D_UpdateRowData(this.UpdateRowData);
            this.m_FunHandleAutoCalcInNewRow += new D_HandleAutoCalcInNewRow(AutoCalcNewRow);

           //Setting delegate here because the MaskTextBox event handler overrides
            m_pFuncHandlePayeeChanged += HandlePayeeChanged;
            // The combo box handlers queue both delegates with BeginInvoke, so payee processing
            // runs after the current event has completed.
            m_pFuncSendPayeeChanged += SendPayeeChanged;
            
            // The control opens in the simple layout, with date, number, memo and grid positioned
            // only when the details view is shown.
            MoveObjectsUp();

        }
        #endregion
        /// <summary>
        /// Stores strVal only when SetComboBoxValue reports success; otherwise the cached account
        /// becomes empty. Neither path raises AccountChanged or touches the grid, unlike a user
        /// selection.
        /// </summary>
        public void SetAccountName(String strVal)
        {
            // On failure the method returns at once, leaving the cached account empty.
            if (!OLBUIUtility.SetComboBoxValue(m_ComboBoxAccounts, strVal))
            {
                m_strAccount = "";
                return;
            }

            m_strAccount = strVal;
 
        }
        /// <summary>
        /// Counterpart of the disabling done by HideDetailsGrid when two or more accounts make a
        /// split.
        /// </summary>
        public void EnableAccountName()
        {
            m_ComboBoxAccounts.Enabled = true;
        }

        #region Payee Name Combo Box
        /// <summary>
        /// Signature of the two payee callbacks that are queued with BeginInvoke.
        /// </summary>
        private delegate void D_HandlePayeeChanged();

        private D_HandlePayeeChanged m_pFuncHandlePayeeChanged;
        private D_HandlePayeeChanged m_pFuncSendPayeeChanged;
        /// <summary>
        /// True only while SetPayeeName is running.
        /// </summary>
        private bool m_bQBNameInternalUpdate = false;

        /// <summary>
        /// Always runs HandlePayeeChanged synchronously, so PayeeNameChanged and the open-bills
        /// delegate fire even when the name is not in the list.
        /// </summary>
        public void SetPayeeName(String strVal)
        {
            m_bQBNameInternalUpdate = true;

            // The name cached here is replaced in HandlePayeeChanged by the combo box's formatted
            // text, or by an empty string on an internal text reset.
            if (!OLBUIUtility.SetComboBoxValue(m_ComboBoxQBNames, strVal))
            {
                m_strPayeeName = "";
            }
            else
            {
                m_strPayeeName = strVal;
            }

            HandlePayeeChanged();

            m_bQBNameInternalUpdate = false;

        }

        /// <summary>
        ///  Makes internalpayeechanged invoke.
        /// </summary>
        private void m_ComboBoxQBNames_TextProgrammaticallyChanged()
        {
            // Clears the host's earlier payee first, then queues payee handling so it runs after
            // the combo box has finished changing its text.
            if (m_FunClearPreviouslySelectedPayee != null)
            {
                m_FunClearPreviouslySelectedPayee();
            }
            BeginInvoke(m_pFuncHandlePayeeChanged);
        }

        /// <summary>
        /// Returns the cached name, which HandlePayeeChanged refreshes. It can lag the live text
        /// until a commit, a leave or a programmatic change is processed.
        /// </summary>
        public string GetPayeeName()
        {
            return m_strPayeeName;
        }

        /// <summary>
        /// Returns the cached account, which the account handlers and SetAccountName refresh;
        /// GetSelectedAccountLongName reads the live text instead.
        /// </summary>
        public string GetAccountName()
        {
            return m_strAccount;
        }

        /// <summary>
        /// Set after SendPayeeChanged forwards a tab. The next SendPayeeChanged call sees it,
        /// clears it along with the combo box's tabbing flag, and skips payee processing for that
        /// call.
        /// </summary>
        private bool m_bIsentTab = false;
        public delegate void PayeeNameChangedHandler();
        /// <summary>
        /// Raised by DoProcessPayeeChanged, except when the combo box reports an internal text
        /// reset.
        /// </summary>
        public event PayeeNameChangedHandler PayeeNameChanged;

        /// <summary>
        /// Leaving the names box queues SendPayeeChanged, which handles the tab forwarding as well
        /// as the payee change.
        /// </summary>
        private void m_ComboBoxQBNames_Leave(object sender, EventArgs e)
        {
            BeginInvoke(m_pFuncSendPayeeChanged);
        }

        /// <summary>
        /// A committed selection is processed after the combo box finishes its own handling.
        /// </summary>
        private void m_ComboBoxQBNames_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            BeginInvoke(m_pFuncHandlePayeeChanged);
        }

        /// <summary>
        /// Example with the user tabbing forward: m_bIsentTab is false, so focus returns to the
        /// names box, the payee is processed, m_bIsentTab is set and TabToNextControl(true) is
        /// queued. On the next call m_bIsentTab is true, so both flags are cleared and nothing else
        /// happens because tabbing is now off.
        /// </summary>
        public void SendPayeeChanged()
        {
            if (this.m_bIsentTab)
            {
                this.m_bIsentTab = false;
                this.m_ComboBoxQBNames.m_bUserTabbing = false;
            }
            else
            {
                if (this.m_ComboBoxQBNames.m_bUserTabbing)
                {
                    this.m_ComboBoxQBNames.Focus(); //can be used for backtabbing
                }
                HandlePayeeChanged();
            }

            if (this.m_ComboBoxQBNames.m_bUserTabbing)
            {
                // Marks that a tab was forwarded, so the call that follows does not process the
                // payee a second time.
                m_bIsentTab = true;
                if (null != this.m_FunTabToNextControl)
                {
                    object[] args = new object[1];
                    // The host delegate expects true for forward, so the backward flag is negated.
                    args[0] = !(m_ComboBoxQBNames.m_bBackwardTabbing);
                    //Begin Invoke so other handlers such as spelling check can finish executing.
                    BeginInvoke(m_FunTabToNextControl, args);
                }
            }
        }

        /// <summary>
        /// Order matters: the payee name is cached and PayeeNameChanged raised before the host
        /// checks open bills for the new vendor.
        /// </summary>
        public void HandlePayeeChanged()
        {
            DoProcessPayeeChanged();

            if (m_FunHandlePossibleOpenBillsForChangedVendor != null)
            {
                m_FunHandlePossibleOpenBillsForChangedVendor();
            }
        }

       
        /// <summary>
        /// Caches the combo box's formatted text as the payee and raises PayeeNameChanged, unless
        /// the change came from an internal text reset.
        /// </summary>
        private void DoProcessPayeeChanged()
        {
            // An internal reset clears the cached name and returns without raising
            // PayeeNameChanged.
            if (m_ComboBoxQBNames.IsInternalTextReset())
            {
                m_strPayeeName = "";
                //Return empty, since its a internal text reset
                return;
            }

            m_strPayeeName = m_ComboBoxQBNames.GetFormattedText();
            if (PayeeNameChanged != null)
            {
                PayeeNameChanged();
            }
        }
        #endregion
        #region Account Name & Type Combo Box
        /// <summary>
        /// Raised from OnAccountChanged after the first grid row has received the account text.
        /// </summary>
        public delegate void AccountChangedHandler();
        public event AccountChangedHandler AccountChanged;

        /// <summary>
        /// Runs on both commit and leave of the accounts box. It copies the box text into row 0's
        /// account cell, commits the edit, then raises AccountChanged.
        /// </summary>
        protected virtual void OnAccountChanged()
        {
            GetAccountName();
            // Mirrors the simple-mode account into the first grid row so the detail view opens
            // with the same account. Skipped while the grid has no rows.
            ComboBoxQBCell pCell = (0 < m_DataGridViewExpenses.Rows.Count) ? (ComboBoxQBCell)m_DataGridViewExpenses.Rows[0].Cells[Resource.StrAccountGridComboBox] : null;
            // A null cell means the grid has no rows, so only the event is raised.
            if (null != pCell)
            {
                pCell.Value = m_ComboBoxAccounts.Text;
                // Commits the cell value so grid handlers and later reads see the new account.
                m_DataGridViewExpenses.EndEdit();
            }

            // If there's a handler for the AccountChanged event registered, call it.
            if (null != this.AccountChanged)
            {
                this.AccountChanged();
            }
           


        }

        /// <summary>
        /// A commit followed by leaving the box caches the account and raises AccountChanged twice.
        /// </summary>
        private void m_ComboBoxAccounts_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_strAccount = m_ComboBoxAccounts.GetFormattedText();
            OnAccountChanged();
        }

        /// <summary>
        /// Catches text typed without a committed selection; GetFormattedText supplies the cached
        /// value.
        /// </summary>
        private void m_ComboBoxAccounts_Leave(object sender, EventArgs e)
        {
            m_strAccount = m_ComboBoxAccounts.GetFormattedText();
            OnAccountChanged();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The "downloaded name =" label is shown only while the downloaded name is non-empty.
        /// </summary>
        public String strDownloadName
        {
            get { return DownlaodNameLabel.Text; }
            set
            {
                DownlaodNameLabel.Text = value;
                if (DownlaodNameLabel.Text == "")
                {
                    DownLoadEqualsLabel.Visible = false;
                }
                else
                {
                    DownLoadEqualsLabel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Date as MM-dd-yyyy; for example the 7th of March gives 03-07 followed by the four-digit
        /// year. Errors are shown in a message box and yield an empty string.
        /// </summary>
        public String strDate
        {
            get
            {
                string date = "";
                try //DateTimePickerQB is System.Windows.Forms.DateTimePicker
                {
                    date = this.m_DateTimePicker.Value.Date.ToString("MM-dd-yyyy");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.ToString());
                }
                return date;
            }
            set
            {
                // Null or empty input sets the picker to today and skips parsing.
                if (String.IsNullOrEmpty(value))
                {
                    m_DateTimePicker.Value = System.DateTime.Today;
                    return;     //should already be that in QW
                }

                try //DateTimePickerQB is System.Windows.Forms.DateTimePicker
                {
                    // Parsing is done by OLBUIUtility.GetDateTime. On failure the message box
                    // shows the input, and the picker keeps its previous value.
                    m_DateTimePicker.Value = OLBUIUtility.GetDateTime(value);
                }
                catch (Exception err)
                {
                    MessageBox.Show("Invalid date string: " + value + "\n\n" + err.ToString());
                }
            }
        }

        /// <summary>
        /// Direct pass-through to the number box; setting it raises TextChanged and therefore
        /// NumberChanged.
        /// </summary>
        public String strNumber
        {
            get { return m_TextBoxNumber.Text; }
            set { m_TextBoxNumber.Text = value; }
        }

        /// <summary>
        /// m_Amount is a label that the user cannot edit. FillAmountInSplit copies this text into
        /// the first split row the first time the grid is shown.
        /// </summary>
        public String strAmount
        {
            get { return m_Amount.Text; }
            set { m_Amount.Text = value; }
        }

        /// <summary>
        /// Direct pass-through to the memo box; setting it raises TextChanged and therefore
        /// MemoChanged.
        /// </summary>
        public String strMemo
        {
            get { return m_TextBoxMemo.Text; }
            set { m_TextBoxMemo.Text = value; }
        }

        public String strSourceAccount
        {
            // Reads the accounts box's formatted text directly, not the cached m_strAccount.
            get { return m_ComboBoxAccounts.GetFormattedText(); }
            set
            {
            }
        }
        #endregion

        /// <summary>
        /// Caches filled by SetPayeeName, SetAccountName and the change handlers; read back through
        /// GetPayeeName and GetAccountName.
        /// </summary>
        private string m_strPayeeName = String.Empty;
        private string m_strAccount = String.Empty;

        /// <summary>
        /// Live combo text, which can differ from the cached GetPayeeName value before a change has
        /// been processed.
        /// </summary>
        public String GetSelectedPayeeLongName()
        {
            return this.m_ComboBoxQBNames.Text;
        }

        //Changed based on BUG #1550
        public String GetPayeeType()
        {
            // Searches the names data table row by row for a LongName equal to the box text and
            // returns that row's Type. It returns empty for empty text, for no match, and for any
            // exception, including a data source that is not a DataTable.
            try
            {

                string longname = this.m_ComboBoxQBNames.Text;
                if (String.IsNullOrEmpty(longname))
                {
                    return String.Empty;
                }

                DataTable dt = this.m_ComboBoxQBNames.DataSource as DataTable;

                foreach (DataRow row in dt.Rows)
                {
                    string temp = row[Resource.StrColumnLongName].ToString();
                    if (longname.Equals(temp))
                    {
                        string type = row[Resource.StrColumnType].ToString();
                        return type;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is discarded and the method falls through to return an empty
                // string.
                e.ToString();
            }

            return String.Empty;
        }

        /// <summary>
        /// Live account text, which can show the splits text while HideDetailsGrid keeps the box
        /// disabled.
        /// </summary>
        public String GetSelectedAccountLongName()
        {
            return m_ComboBoxAccounts.Text;
        }

        /// <summary>
        ///  GetAccountNameForCurrentySelectedRow.
        /// </summary>
        /// <returns></returns>
        public string GetAccountNameForCurrentySelectedRow()
        {
            // The grid returns -1 when no cell is starting an add-new; in that case, or when the
            // account cell is empty, the result is an empty string.
            int nRowIndex = this.m_DataGridViewExpenses.GetRowIndexForCellInitiatingAddNew();

            if (-1 != nRowIndex)
            {
                ComboBoxQBCell pCboAccount = (ComboBoxQBCell)m_DataGridViewExpenses.Rows[nRowIndex].Cells[Resource.StrAccountGridComboBox];
                if (null != pCboAccount && null != pCboAccount.Value)
                {
                    return pCboAccount.Value.ToString();
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Only the border is removed, because the amount is already a label.
        /// </summary>
        public void SetAmountReadonly()
        {
            m_Amount.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Flat border, tinted background and ReadOnly; SetNumberReadWrite restores the standard 3D
        /// border, window color and editability.
        /// </summary>
        public void SetNumberReadonly()
        {
            //BUG 457
            m_TextBoxNumber.BorderStyle = BorderStyle.None;
            m_TextBoxNumber.BackColor = Color.FromArgb(230, 239, 243);
            m_TextBoxNumber.ReadOnly = true;
        }

        public void SetNumberReadWrite()
        {
            m_TextBoxNumber.BorderStyle = BorderStyle.Fixed3D;
            m_TextBoxNumber.BackColor = System.Drawing.SystemColors.Window;
            m_TextBoxNumber.ReadOnly = false;
        }

        /// <summary>
        /// Returns the stored total without recomputing; it is current as of the last
        /// UpdateExpensesTotal call.
        /// </summary>
        public Decimal GetRunningTotal()
        {
            return m_gridViewExpenseTotal;
        }
        /// <summary>
        /// The binding's DataSource must be a DataView, or the cast fails inside the try.
        /// Exceptions that OLBUIUtility classifies as invalid XML characters are swallowed; all
        /// others are shown.
        /// </summary>
        public void SetPayeeDataBindingAndDisplay(BindingSource dataSource, String strDisplayMember)
        {
            try
            {
                OLBUIUtility.InitializeComboBox((DataView)dataSource.DataSource, m_ComboBoxQBNames);
            }
            catch (Exception err)
            {
                if (!OLBUIUtility.IsXMLInvalidCharacterException(err))
                {
                    MessageBox.Show(err.ToString());
                }
            }
        }

        /// <summary>
        /// Fills the grid's Customer:Job column list. An empty source is skipped, so the column
        /// keeps any earlier list.
        /// </summary>
        public void SetSplitTablePayeeDataAndDisplay(BindingSource dataSource, String strDisplayMember)
        {
            try
            {
                if (0 < dataSource.Count)
                {
                    string strPayeeCellName = Resource.StrCustomerJobGridComboBox;
                    OLBUIUtility.InitializeGridComboBox(m_DataGridViewExpenses, (DataView)dataSource.DataSource, strPayeeCellName, strDisplayMember);
                }
            }
            catch (Exception err)
            {
               MessageBox.Show(err.ToString());
            }
        }

        //AccountNameChanged is done by the caller, this function just initialize the combo list.
        public void SetAccountDataBindingAndDisplay(BindingSource dataSource, String strDisplayMember)
        {
            // Clears the shared filter first so the combo box lists every account, then marks the
            // current account through SetThisAccountName. Unlike the split variants, an empty
            // source is not skipped.
            try
            {
                //It's required to clear up the filter set by sub transaction
                //adapter is shared between main and sub transactions, so the table should reset the filter before assigning it to the
                //combobox.
                dataSource.Filter = "";
                OLBUIUtility.InitializeComboBox((DataView)dataSource.DataSource, m_ComboBoxAccounts);
                // The long name from OLBUIUtility is passed to the combo box, which handles this
                // account specially.
                m_ComboBoxAccounts.SetThisAccountName(OLBUIUtility.GetThisAccountLongName());

            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Same pattern as the payee variant, for the grid's account column; an empty source leaves
        /// the column's list unchanged.
        /// </summary>
        public void SetSplitTableAccountDataBindingAndDisplay(BindingSource dataSource, String strDisplayMember)
        {
            try
            {
                if (0 < dataSource.Count)
                {
                    string strAcctCellName = Resource.StrAccountGridComboBox;
                    OLBUIUtility.InitializeGridComboBox(m_DataGridViewExpenses, (DataView)dataSource.DataSource, strAcctCellName, strDisplayMember);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Fills the grid's class column list; an empty source is skipped.
        /// </summary>
        public void SetSplitTableClassDataBindingAndDisplay(BindingSource dataSource, String strDisplayMember)
        {
            try
            {
                if (0 < dataSource.Count)
                {
                    string strClassCellName = Resource.StrClassGridComboBox;
                    OLBUIUtility.InitializeGridComboBox(m_DataGridViewExpenses, (DataView)dataSource.DataSource, strClassCellName, strDisplayMember);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        //Called when the user changes the name
        public void SetAccountDataViewAndDisplay(DataView acctAssocDataView, String dataViewMemberToExtract, string cellTagToCompareWith)
        {
            // Trace with 3 associations: the grid is cleared, the accounts box re-enabled, 3 rows
            // added, each account written to the row given by its Order value, and the split flag
            // set. With 1 association the box selects the account instead; with 0 the grid is only
            // cleared.
            try
            {
                //InitializeGridExpenses must be called
                //SetThisAccountName and SetDataBindingAndDisplay must be done prior to this call
                m_acctAssociationCount = acctAssocDataView.Count;

                //Making the drop down visible again
                if (m_acctAssociationCount > 0)
                {
                    ClearGridExpenses();
                    m_ComboBoxAccounts.Enabled = true;
                }

                if (m_acctAssociationCount == 0)
                {
                    ClearGridExpenses();
                }
                else if (m_acctAssociationCount == 1)
                {
                    //Only one line was downloaded, so leave it to the simple mode
                    DataRowView tmpRow = acctAssocDataView[0];
                    // FindString returns -1 when no item starts with the text, which leaves no
                    // selection; the formatted text below is still shown.
                    int iSelectedIndex = m_ComboBoxAccounts.FindString(tmpRow[dataViewMemberToExtract].ToString());
                    string strAccountValue = tmpRow[dataViewMemberToExtract].ToString();

                    // Resetting to -1 first makes the next assignment an actual change even when
                    // the index is unchanged.
                    m_ComboBoxAccounts.SelectedIndex = -1;
                    m_ComboBoxAccounts.SelectedIndex = iSelectedIndex;
                    m_ComboBoxAccounts.SetFormattedText(strAccountValue);
                    m_ComboBoxAccounts.Refresh();
                }
                else
                {
                    //Multiple lines were downloaded, so switch into the detailed mode
                    int iRowCount = m_acctAssociationCount;
                    // Adds exactly one row per association after the grid was cleared above.
                    m_DataGridViewExpenses.Rows.Add(iRowCount);

                    ComboBoxQBCell pCell;
                    foreach (DataRowView dataRow in acctAssocDataView)
                    {
                        // Order must be a row index from 0 to count-1; any other value throws, and
                        // the catch below shows the error.
                        pCell = (ComboBoxQBCell)m_DataGridViewExpenses.Rows[Convert.ToInt32(dataRow["Order"].ToString())].Cells[Resource.StrAccountGridComboBox];
                        pCell.Value = dataRow[dataViewMemberToExtract].ToString();
                    }
                    m_bHasSplitLines = true;
                }
            }
            catch (Exception err)
            {
               MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Builds the grid columns from the XPath node, sets the names filter the grid applies,
        /// then empties the grid. Call it before any split data is loaded.
        /// </summary>
        public void InitializeGridExpenses(XPathNodeIterator node, string strQBNamesFilter)
        {
            try
            {
                DataGridView dgv = this.m_DataGridViewExpenses;
                OLBUIUtility.ConfigureTable(node, dgv);
                m_DataGridViewExpenses.SetQBNamesFilter(strQBNamesFilter);
                ClearGridExpenses();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Besides emptying rows, it clears the split flag and IsFirstTimeSplitAmountFilled, so the
        /// next ShowDetailsGrid copies the main amount into the first row again.
        /// </summary>
        public void ClearGridExpenses()
        {
            m_DataGridViewExpenses.ClearAllRows();
            IsFirstTimeSplitAmountFilled = false;
            m_bHasSplitLines = false;

            try
            {
                m_gridViewExpenseTotal = new Decimal(0.00);

                // Fixed reset text; UpdateExpensesTotal later writes the resource prefix with a
                // culture-formatted amount.
                labelTotalExpense.Text = "Total Expenses: $0.00";
                labelTotalExpense.Refresh();

            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Fills the grid's class column list like SetSplitTableClassDataBindingAndDisplay; an
        /// empty source is skipped.
        /// </summary>
        public void SetClassDataBindingandDisplay(BindingSource dataSource, String strDisplayMember)
        {
            try
            {
                if (0 < dataSource.Count)
                {
                    string strClassCellName = Resource.StrClassGridComboBox;
                    OLBUIUtility.InitializeGridComboBox(m_DataGridViewExpenses, (DataView)dataSource.DataSource, strClassCellName, strDisplayMember);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Moves the current cell out of the column before hiding it, through HideTableColumn.
        /// </summary>
        public void HideClassTableColumn(string strClassColumnName)
        {
            HideTableColumn(strClassColumnName);
        }

        public void ShowClassTableColumn(string strClassColumnName)
        {
            try
            {
                // An unknown column name makes the indexer return null; the resulting exception is
                // shown in a message box.
                m_DataGridViewExpenses.Columns[strClassColumnName].Visible = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString()+"\n\nYou tried to set visible state for not existing column");
            }
        }

        private void HideTableColumn(string strColToShow)
        {
            try
            {
                // When the current cell sits in the column about to be hidden, it is first moved
                // to column 0 of the same row so it does not stay in a hidden column.
                if ((m_DataGridViewExpenses.CurrentCell != null) &&
                   m_DataGridViewExpenses.CurrentCell.ColumnIndex == m_DataGridViewExpenses.Columns[strColToShow].Index)
                {
                     m_DataGridViewExpenses.CurrentCell = m_DataGridViewExpenses.Rows[m_DataGridViewExpenses.CurrentCell.RowIndex].Cells[0];
                }
                m_DataGridViewExpenses.Columns[strColToShow].Visible = false;
            }
            catch (Exception err)
            {
                 MessageBox.Show(err.ToString() + "\n\nYou tried to set a column to visible that does not exist");
            }
        }


        /// <summary>
        /// Simple-mode layout. With designer sizes: Payee label at (13,53), names box at
        /// x=13+70+10=93, equals label at y=53+17+10=80, Account row at y=80+40=120, amount fields
        /// on that row, and the Show link at y=120 plus the amount label height plus 30.
        /// </summary>
        private void MoveObjectsUp()
        {
            Point p = new Point();

            p.Y = m_nOffsetY; //First click
            p.X = m_nOffsetX; //Left marign

            NameLabel.Location = p;
            p.Y = NameLabel.Location.Y;
            p.X = NameLabel.Location.X + NameLabel.Width + m_nSpacerOffset;
            m_ComboBoxQBNames.Location = p;

            p.Y = NameLabel.Location.Y + NameLabel.Height + m_nSpacerOffset;
            p.X = m_ComboBoxQBNames.Location.X;
            DownLoadEqualsLabel.Location = p;
            p.Y = DownLoadEqualsLabel.Location.Y;
            p.X = DownLoadEqualsLabel.Location.X + DownLoadEqualsLabel.Width; ;
            DownlaodNameLabel.Location = p;

            // Four spacers (40 pixels) below the equals label leave room before the Account row.
            p.Y = DownLoadEqualsLabel.Location.Y + m_nSpacerOffset * 4; 
            p.X = m_nOffsetX;
            AccountLabel.Location = p;
            p.Y = AccountLabel.Location.Y;
            p.X = AccountLabel.Location.X + AccountLabel.Width + m_nSpacerOffset;
            m_ComboBoxAccounts.Location = p;

            // Only Y changes for the amount fields; they keep their X and align with the Account
            // row.
            p = MoveAmountFieldsUp(p);

            p.Y = AccountLabel.Location.Y + Amountlabel.Height + 3 * m_nSpacerOffset;
            p.X = AccountLabel.Location.X;
            ShowDetailsLink.Location = p;

        }

        /// <summary>
        /// Details layout built downward from the Date label's current spot. With designer sizes:
        /// picker x=13+70+10=93, Number row y=23+17+20=60, Payee row y=60+17+20=97, then the
        /// downloaded-name row, memo, amount, Expenses label, grid, footer and Hide link.
        /// </summary>
        private void MoveObjectsDown()
        {
            Point p = new Point();

            p.Y = DateLabel.Location.Y;
            p.X = DateLabel.Location.X + DateLabel.Width + m_nSpacerOffset;
            m_DateTimePicker.Location = p;

            p.Y = DateLabel.Location.Y + DateLabel.Height + m_nSpacerOffset * 2;
            p.X = DateLabel.Location.X;
            Numberlabel.Location = p;
            p.Y = Numberlabel.Location.Y;
            p.X = Numberlabel.Location.X + Numberlabel.Width + m_nSpacerOffset;
            m_TextBoxNumber.Location = p;

            p.Y = Numberlabel.Location.Y + Numberlabel.Height + m_nSpacerOffset * 2;
            p.X = NameLabel.Location.X;
            NameLabel.Location = p;
            p.Y = NameLabel.Location.Y;
            // The names box keeps its X and takes only the new row's Y.
            p.X = m_ComboBoxQBNames.Location.X;
            m_ComboBoxQBNames.Location = p;

            p.Y = NameLabel.Location.Y + NameLabel.Height + m_nSpacerOffset;
            p.X = m_ComboBoxQBNames.Location.X;
            DownLoadEqualsLabel.Location = p;
            p.Y = DownLoadEqualsLabel.Location.Y;
            p.X = DownLoadEqualsLabel.Location.X + DownLoadEqualsLabel.Width;
            DownlaodNameLabel.Location = p;

            p.Y = DownLoadEqualsLabel.Location.Y + DownLoadEqualsLabel.Height + m_nSpacerOffset;
            p.X = AccountLabel.Location.X;
            MemoLabel.Location = p;
            p.Y = MemoLabel.Location.Y;
            p.X = MemoLabel.Location.X + MemoLabel.Width + m_nSpacerOffset;
            m_TextBoxMemo.Location = p;

            // The amount fields move onto the Memo row; the account box is hidden in this view and
            // is not positioned.
            p = MoveAmountFieldsDown(p);

            p.Y = MemoLabel.Location.Y + MemoLabel.Height + m_nSpacerOffset;
            p.X = MemoLabel.Location.X;
            ExpensesLabel.Location = p;
            p.Y = ExpensesLabel.Location.Y + ExpensesLabel.Height + m_nSpacerOffset;
            p.X = ExpensesLabel.Location.X;
            m_DataGridViewExpenses.Location = p;

            //finally move the table footers.
            p.Y = m_DataGridViewExpenses.Location.Y + m_DataGridViewExpenses.Height;
            p.X = m_DataGridViewExpenses.Location.X;
            TableFooter.Location = p;
            p.Y = TableFooter.Location.Y + 3;
            p.X = TableFooter.Location.X + m_nSpacerOffset;
            m_BtnRemove.Location = p;
            p.Y = m_BtnRemove.Location.Y;
            // The total label's right edge sits one spacer left of the footer width.
            p.X = TableFooter.Width - m_nSpacerOffset - labelTotalExpense.Width;
            labelTotalExpense.Location = p;

            p.Y = TableFooter.Location.Y + TableFooter.Height + 5 * m_nSpacerOffset;
            p.X = TableFooter.Location.X;
            HideDetailsLink.Location = p;
        }

        /// <summary>
        /// Keeps each amount control's X and places both on the Account label's row; the returned
        /// point carries that Y.
        /// </summary>
        private Point MoveAmountFieldsUp(Point newPoint)
        {
            newPoint.Y = AccountLabel.Location.Y;
            newPoint.X = Amountlabel.Location.X;
            Amountlabel.Location = newPoint;

            newPoint.Y = Amountlabel.Location.Y;
            newPoint.X = m_Amount.Location.X;
            m_Amount.Location = newPoint;

            return newPoint;
        }

        /// <summary>
        /// Keeps each amount control's X and places both on the Memo label's row; the returned
        /// point carries that Y.
        /// </summary>
        private Point MoveAmountFieldsDown(Point newPoint)
        {
            newPoint.Y = MemoLabel.Location.Y;
            newPoint.X = Amountlabel.Location.X; 
            Amountlabel.Location = newPoint;

            newPoint.Y = MemoLabel.Location.Y;
            newPoint.X = m_Amount.Location.X;
            m_Amount.Location = newPoint;

            return newPoint;
        }

        /// <summary>
        /// Moves readonly fields upwards to position them properly for Simple/Details split views.
        /// </summary>
        public void SetDefaultPositions()
        {
            // Restores only the simple-mode positions; visibility is handled by SetDefaultDisplay.
            MoveObjectsUp();
        }

        /// <summary>
        ///  Get the first row of the split
        /// </summary>
        /// <returns>The first row of the grid as a Data Row</returns>
        public DataGridViewRow GetFirstRow()
        {
            // Null when there is no current row or it is the new row, as for GetSplitRow.
            return GetSplitRow(0);
        }

        /// <summary>
        /// Get a row notatied by iIndex.  Skips the NewRow.
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns>Null if no row available</returns>
        public DataGridViewRow GetSplitRow(int iIndex)
        {
            // Returns null whenever there is no current row or the current row is the new row,
            // whatever iIndex is. Otherwise it returns the row when 0 <= iIndex < Rows.Count: with
            // 3 rows, index 2 returns the last row and index 3 returns null.
            DataGridViewRow pRow = null;

            if (m_DataGridViewExpenses.CurrentRow == null || m_DataGridViewExpenses.CurrentRow.IsNewRow)
            {
                pRow = null; //We dont have any row data
            }
            else if (iIndex < m_DataGridViewExpenses.Rows.Count && iIndex >= 0)
            {
                pRow = m_DataGridViewExpenses.Rows[iIndex];
            }

            return pRow;
        }

        /// <summary>
        /// Sets the simple transaction form to its very default display.
        /// </summary>
        public void SetDefaultDisplay()
        {
            // Resets layout and visibility, closes the details state, hides the total and
            // re-enables the account box. Grid rows are left in place.
            SetDefaultPositions();

            HideDetails();
            m_bIsDetailsGridViewSet = false;
            labelTotalExpense.Visible = false;
            this.m_ComboBoxAccounts.Enabled = true;
        }

        /// <summary>
        /// Switches only the account controls and the grid; date, number and memo are left as they
        /// are.
        /// </summary>
        private void ShowMultipleListView()
        {
            m_ComboBoxAccounts.Visible = false;
            AccountLabel.Visible = false;
            ShowDetailsLink.Visible = false;

            m_DataGridViewExpenses.Show();
        }

        /// <summary>
        /// Copies the main amount into row 0 once per clear. Row 0 must exist, or the indexer
        /// throws and the error is shown.
        /// </summary>
        private void FillAmountInSplit()
        {
            try
            {
                if (!IsFirstTimeSplitAmountFilled)
                {
                    //In show splits first time, fill split amount with main amount field.
                    m_DataGridViewExpenses.Rows[0].Cells[Resource.strSimpleTransactionGridAmountColumnName].Value = strAmount;
                    IsFirstTimeSplitAmountFilled = true;
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Reverse of ShowMultipleListView: account controls visible, grid hidden.
        /// </summary>
        private void ShowSingleListView()
        {
            m_ComboBoxAccounts.Visible = true;
            AccountLabel.Visible = true;
            ShowDetailsLink.Visible = true;

            m_DataGridViewExpenses.Hide();
        }

        /// <summary>
        /// Swaps the account controls for the grid, and shows the date, number, memo and footer
        /// controls positioned by MoveObjectsDown.
        /// </summary>
        private void ShowDetails()
        {
            m_ComboBoxAccounts.Visible = false;
            AccountLabel.Visible = false;
            ShowDetailsLink.Visible = false;

            m_DataGridViewExpenses.Show();

            DateLabel.Visible = true;
            m_DateTimePicker.Visible = true;
            Numberlabel.Visible = true;
            m_TextBoxNumber.Visible = true;
            MemoLabel.Visible = true;
            m_TextBoxMemo.Visible = true;
            ExpensesLabel.Visible = true;

            m_BtnRemove.Visible = true;
            TableFooter.Visible = true;

        }

        /// <summary>
        /// Hides every details control, including the Remove button, and brings back the account
        /// box and the Show link.
        /// </summary>
        private void HideDetails()
        {
            m_DataGridViewExpenses.Hide();

            DateLabel.Visible = false;
            m_DateTimePicker.Visible = false;
            Numberlabel.Visible = false;
            m_TextBoxNumber.Visible = false;
            MemoLabel.Visible = false;
            m_TextBoxMemo.Visible = false;
            ExpensesLabel.Visible = false;
            HideDetailsLink.Visible = false;

            TableFooter.Visible = false;

            m_ComboBoxAccounts.Visible = true;
            AccountLabel.Visible = true;
            ShowDetailsLink.Visible = true;
            m_BtnRemove.Visible = false;
            
        }

        #region Date changed event handlers
        private void DateDateTimePicker_ValueChanged(object sender, EventArgs e)
        {

        }

        public delegate void DateChangedHandler();
        public event DateChangedHandler DateChanged;

        /// <summary>
        /// Raises DateChanged when at least one handler is attached.
        /// </summary>
        protected virtual void OnDateChanged()
        {
            if (null != this.DateChanged)
            {
                this.DateChanged();
            }
        }
        #endregion

        #region Number changed event handlers
        public delegate void NumberChangedHandler();
        public event NumberChangedHandler NumberChanged;

        /// <summary>
        /// Raises NumberChanged when at least one handler is attached.
        /// </summary>
        protected virtual void OnNumberChanged()
        {
            if (null != this.NumberChanged)
            {
                this.NumberChanged();
            }
        }

        /// <summary>
        /// Assigns the box text back through strNumber, then notifies listeners of the number
        /// change.
        /// </summary>
        private void NumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // Instead of setting text directly to textbox, we are setting it
            // through its Text property.
            this.strNumber = this.m_TextBoxNumber.Text;
            OnNumberChanged();
        }
        #endregion

        #region Memo changed event handlers
        public delegate void MemoChangedHandler();
        public event MemoChangedHandler MemoChanged;

        /// <summary>
        /// Raises MemoChanged when at least one handler is attached.
        /// </summary>
        protected virtual void OnMemoChanged()
        {
            if (null != this.MemoChanged)
            {
                this.MemoChanged();
            }
        }

        /// <summary>
        /// Assigns the box text back through strMemo, then notifies listeners of the memo change.
        /// </summary>
        private void MemoTextBox_TextChanged(object sender, EventArgs e)
        {
            // Instead of setting text directly, we are setting it
            // through Text property.
            this.strMemo = this.m_TextBoxMemo.Text;
            OnMemoChanged();
        }
        #endregion

        #region Details Grid View Functions/props

        /// <summary>
        /// Opens the grid only when split lines exist or the grid is already open. Otherwise, if
        /// the names box has focus and the user is not tabbing, focus moves to the accounts box.
        /// </summary>
        public void ShowDetailGridWithAccountAssociation()
        {
            if (m_bHasSplitLines || this.m_bIsDetailsGridViewSet)
            {
                ShowDetailsGrid();
            }
            else
            {
                if (m_ComboBoxQBNames.Focused && !m_ComboBoxQBNames.m_bUserTabbing)
                {
                    m_ComboBoxAccounts.Focus();
                }
            }
        }

        /// <summary>
        /// Trace without split lines and 1 existing row: the amount is copied into row 0, the
        /// account text into row 0's account cell, the edit is committed, a second row is added
        /// because the count is 1, and row 0's second cell becomes current.
        /// </summary>
        public void ShowDetailsGrid()
        {
            //Only on the first time when we switch to detail screen
            if (!m_bIsDetailsGridViewSet)
            {
                ShowDetails();
                MoveObjectsDown();
            }

            FillAmountInSplit();
            // The count is captured before any row is added, so when 0 rows exist the code below
            // adds one but skips the account copy during this call.
            int numRows = m_DataGridViewExpenses.Rows.Count;

            //Only when there is one row in table, take account from main screen and fill to table.
            if (!m_bHasSplitLines)
            {
                if ( 0 == numRows )
                {
                    try
                    {
                        m_DataGridViewExpenses.Rows.Add(1);
                    }
                    catch (Exception err)
                    {
                        err.ToString();
                    }
                }
                //when add only one row in table, the row can have a "new line tag" for down arrow.
                if (0 < numRows)
                {
                    try
                    {
                        // The simple-mode account becomes the first split line, so a
                        // single-account transaction carries over into the grid.
                        ComboBoxQBCell pCell = (ComboBoxQBCell)m_DataGridViewExpenses.Rows[0].Cells[Resource.StrAccountGridComboBox];
                        pCell.Value = m_ComboBoxAccounts.Text;
                        m_DataGridViewExpenses.EndEdit();

                        numRows = 0;
                        foreach (DataGridViewRow row in m_DataGridViewExpenses.Rows)
                        {
                            numRows++;                            
                        }
                        // With exactly one row, a blank second row is added so the user has a line
                        // to enter the next split.
                        if (numRows == 1)
                        {
                            try
                            {
                                m_DataGridViewExpenses.Rows.Add(1);
                            }
                            catch (Exception err)
                            {
                                err.ToString();
                            }  

                        }  
                    }
                    catch (Exception err)
                    {
                        err.ToString();
                    }
                }
            }
             
            // Set after the rows are prepared; later calls skip ShowDetails and MoveObjectsDown.
            m_bIsDetailsGridViewSet = true;

            labelTotalExpense.Visible = true;

            m_DataGridViewExpenses.EndEdit();

            try
            {
                if (null != m_DataGridViewExpenses.Rows && 0 < m_DataGridViewExpenses.Rows.Count)
                {
                    DataGridViewRow row = m_DataGridViewExpenses.Rows[0];
                    row.Selected = true;
                    // Makes the second column of row 0 current; the designer orders the columns
                    // Account, Amount, Memo, Customer:Job, Billable, Class.
                    this.m_DataGridViewExpenses.CurrentCell = row.Cells[1];
                    this.m_DataGridViewExpenses.CurrentRow.Selected = true;
                }
            }
            catch (Exception err)
            { MessageBox.Show(err.ToString()); }


        }

        public bool IsDetailedViewShown()
        {
            return m_bIsDetailsGridViewSet;
        }

        /// <summary>
        /// Counts non-empty account cells, duplicates included. Two or more put the splits text in
        /// the accounts box and disable it; one selects that account and focuses the box; zero
        /// clears the selection. The flag and the total label are reset in every case.
        /// </summary>
        public void HideDetailsGrid()
        {
            if (m_bIsDetailsGridViewSet)
            {
                HideDetails();
                MoveObjectsUp();

                //Check if there's more than 1 rows of data in table. The last row is a placeholder, so not included.
                List<String> accts = new List<string>();
                ComboBoxQBCell ptr;

                foreach (DataGridViewRow row in m_DataGridViewExpenses.Rows)
                {
                    ptr = (ComboBoxQBCell)row.Cells[Resource.StrAccountGridComboBox];
                    if (ptr.Value != null && !String.IsNullOrEmpty(ptr.Value.ToString()))
                    {
                        accts.Add(ptr.Value.ToString());
                    }
                }

                // Two rows with the same account still count as 2 here and give the splits
                // display.
                if (accts.Count >= MINIMUM_LINES_FOR_A_SPLIT)
                {
                    m_ComboBoxAccounts.Text = Resource.StrSplits;                    
                    m_ComboBoxAccounts.Enabled = false;
                    m_bHasSplitLines = true;
                }
                else
                {
                    m_bHasSplitLines = false;
                    //the account where the payee was used previously should be shown as the account
                    m_ComboBoxAccounts.Enabled = true;
                    try
                    {
                        if (1 == accts.Count)
                        {
                            // The single account is carried back into simple mode as both the
                            // selected item and the formatted text.
                            m_ComboBoxAccounts.SelectedItem = accts[0];
                            m_ComboBoxAccounts.SetFormattedText(accts[0]);
                            m_ComboBoxAccounts.Focus();
                        }
                        else
                        {
                            m_ComboBoxAccounts.SelectedIndex = -1;
                            m_ComboBoxAccounts.SetFormattedText("");
                        }
                    }
                    catch (Exception err) 
                    { 
                        MessageBox.Show(err.ToString()); 
                    }
                    m_ComboBoxAccounts.Refresh();
                }
            }
            // Cleared even when details were not shown, so calling this twice is harmless.
            m_bIsDetailsGridViewSet = false;

            labelTotalExpense.Visible = false;
        }

        public delegate void ShowSplitHandler();
        public event ShowSplitHandler ShowSplitClicked;

        /// <summary>
        /// Raises ShowSplitClicked when at least one handler is attached.
        /// </summary>
        protected virtual void OnShowSplitClicked()
        {
            if (null != this.ShowSplitClicked)
            {
                this.ShowSplitClicked();
            }
        }

        /// <summary>
        /// The link only raises ShowSplitClicked; the view changes only if a handler calls
        /// ShowDetailsGrid.
        /// </summary>
        private void ShowDetailsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnShowSplitClicked();
        }

        public delegate void HideSplitHandler();
        public event HideSplitHandler HideSplitClicked;

        /// <summary>
        /// Raises HideSplitClicked when at least one handler is attached.
        /// </summary>
        protected virtual void OnHideSplitClicked()
        {
            if (null != this.HideSplitClicked)
            {
                this.HideSplitClicked();
            }
        }

        /// <summary>
        /// The link only raises HideSplitClicked; the view changes only if a handler calls
        /// HideDetailsGrid.
        /// </summary>
        private void HideDetailsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnHideSplitClicked();
        }
        #endregion

        #region DataGridView Events

        /// <summary>
        /// Leaving a cell refreshes the total and the current row's Billable state, covering edits
        /// not yet committed as values.
        /// </summary>
        private void dataGridViewExpenses_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            UpdateExpensesTotal();
            UpdateRowData();
        }

        /// <summary>
        /// A committed value change refreshes the total and the current row's Billable state.
        /// </summary>
        private void dataGridViewExpenses_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateExpensesTotal();
            UpdateRowData();
        }

        /// <summary>
        /// Adds up each row's amount cell from its edited formatted text. Empty cells and text that
        /// fails to parse count as 0: "12.50", "" and "abc" give 12.50. The total is shown as a
        /// current-culture currency string after the resource prefix.
        /// </summary>
        private void UpdateExpensesTotal()
        {
            decimal temp = new Decimal(0.00);
            decimal sum = new Decimal(0.00);
            m_gridViewExpenseTotal = new Decimal(0.00);
            
            //Forign problem with invariant locale here yield exceptions
            foreach (DataGridViewRow row in m_DataGridViewExpenses.Rows)
            {
                temp = new Decimal(0);
                try
                {
                    DataGridViewCell cell = row.Cells[Resource.StrAmountGridTextBox];

                    if (cell.EditedFormattedValue.ToString().Length != 0)
                    {
                        // Convert.ToDecimal on a string follows the current culture's number
                        // format.
                        temp = Convert.ToDecimal(cell.EditedFormattedValue);
                    }

                    // Reached only when parsing succeeded or the text was empty; a parse failure
                    // jumps to the catch and leaves the cell's value unchanged.
                    cell.Value = cell.EditedFormattedValue;

                }
                catch (Exception err)
                {
                    err.ToString();
                    //This function is frequently called before a good value is set,
                    //in this case nothing should be done
                }

                sum += temp;
            }

            m_gridViewExpenseTotal = sum;

            {
                // QBW is using the current locale's setting to display currency amount, we are doing the same thing here.            
                string tempTotalExpense = m_gridViewExpenseTotal.ToString("C");

                //Tolocalestring can share the format info - Format(“C”) is better
                this.labelTotalExpense.Text = Resource.StrTotalExpenses + tempTotalExpense;
                this.labelTotalExpense.Refresh();
                // Runs after every total refresh, so the Remove button follows row additions and
                // removals.
                UpdateRemoveButton();
            }
        }

        /// <summary>
        /// Updates State of all of the paryee, account so called row data.
        /// </summary>
        public void UpdateRowData()
        {
            // Acts only when the current cell is the payee or the account cell of the current row.
            // A mismatched payee is blanked, and Billable is recomputed only when the payee or
            // account differs from the last values seen.
            if (m_DataGridViewExpenses.CurrentRow != null)
            {
                try
                {
                    bool bBillable = true;
                    DataGridViewCell billableCheckBoxCell = m_DataGridViewExpenses.CurrentRow.Cells[Resource.StrColumnBillable];
                    DataGridViewCell payeeCell = m_DataGridViewExpenses.CurrentRow.Cells[Resource.StrCustomerJobGridComboBox];
                    DataGridViewCell accountCell = m_DataGridViewExpenses.CurrentRow.Cells[Resource.StrAccountGridComboBox];

                    if (m_DataGridViewExpenses.CurrentCell.Equals(payeeCell) ||
                        m_DataGridViewExpenses.CurrentCell.Equals(accountCell))
                    {
                        //Make sure account and payee cells dont have null contents
                        if (payeeCell.EditedFormattedValue == null ||
                           accountCell.EditedFormattedValue == null)
                        {
                            bBillable = false;
                        }
                        else
                        {
                            string strPayeeName = payeeCell.EditedFormattedValue.ToString();
                            string strAccountName = accountCell.EditedFormattedValue.ToString();

                            //Reset payee to "" if payeeType (cust:job vs vendor) is not valid
                            if (this.IsPayeeTypeNotValidForSelectedAccountType(strPayeeName, strAccountName))
                            {
                                payeeCell.Value = "";
                                strPayeeName = "";
                            }

                            bool bIsAccountOrPayeeUpdated = false;
                            // The last values are shared by all rows: moving to another row with
                            // the same payee and account leaves that row's Billable cell
                            // untouched.
                            if (false == m_strLastSelectedPayee.Equals(strPayeeName))
                            {
                                bIsAccountOrPayeeUpdated = true;
                                m_strLastSelectedPayee = strPayeeName;
                            }
                            if (false == m_strLastSelectedAccount.Equals(strAccountName))
                            {
                                bIsAccountOrPayeeUpdated = true;
                                m_strLastSelectedAccount = strAccountName;
                            }

                            //Compute Billable only when either account or payee value is changed.
                            if (bIsAccountOrPayeeUpdated)
                            {
                                bBillable = IsBillable(strPayeeName, strAccountName);

                                // Billable lines get a checked, editable box; non-billable lines
                                // get an unchecked, read-only box.
                                if (bBillable)
                                {
                                    //BillableGridCheckBox
                                    billableCheckBoxCell.Value = true;
                                    billableCheckBoxCell.ReadOnly = false;
                                }
                                else
                                {
                                    //BillableGridCheckBox
                                    billableCheckBoxCell.Value = false;
                                    billableCheckBoxCell.ReadOnly = true;
                                }

                            }
                        }
                    }            
                }
                catch (Exception err)
                { 
                    MessageBox.Show(err.ToString()); 
                }
            }
        }

        /// <summary>
        /// False for an empty payee or account, for an account whose type is not Other Current
        /// Asset, Expense or Other Expense, or for a payee whose type contains neither customer nor
        /// job. Names missing from either table, and any exception, leave the result true.
        /// </summary>
        private bool IsBillable(string strPayee, string strAccount)
        {
            if (String.IsNullOrEmpty(strPayee))
            {
                return false;
            }

            if (String.IsNullOrEmpty(strAccount))
            {
                return false;
            }


            
            try
            {
                DataTable dtAccnt = m_DataGridViewExpenses.GetComboBoxDataTable(Resource.StrAccountGridComboBox);
                foreach (DataRow row in dtAccnt.Rows)
                {
                    string temp = row[Resource.StrColumnLongName].ToString();
                    if (strAccount.Equals(temp))
                    {
                        string accntType = row[Resource.StrColumnType].ToString();
                        //Compare with strings instead of enums
                        if (accntType.Equals(Resource.StrAccntTypeOtherCurrentAsset) ||
                            accntType.Equals(Resource.StrAccntTypeExpense) ||
                            accntType.Equals(Resource.StrAccntTypeOtherExpense))
                        {
                            // An allowed account type ends the account scan and moves on to
                            // checking the payee.
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }


                DataTable dtPayee = m_DataGridViewExpenses.GetComboBoxDataTable(Resource.StrCustomerJobGridComboBox);
                foreach (DataRow row in dtPayee.Rows)
                {
                    string temp = row[Resource.StrColumnLongName].ToString();
                    if (strPayee.Equals(temp))
                    {
                        string pyeTypeString = row[Resource.StrColumnType].ToString();                        
                        // Contains rather than Equals, so any type string that includes the
                        // customer or job text qualifies.
                        if (pyeTypeString.Contains(Resource.StrCustomer) ||
                            pyeTypeString.Contains(Resource.StrJob))
                        {
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                err.ToString();
            }

            return true;
        }

        /// <summary>
        /// The payee is looked up first in the Customer:Job column and then in the vendors-only
        /// list. The result is true only for a vendor on a customers-only account or a customer/job
        /// on a vendors-only account; empty input gives false.
        /// </summary>
        private bool IsPayeeTypeNotValidForSelectedAccountType(string strPayeeName, string strAccount)
        {
            if (string.IsNullOrEmpty(strPayeeName) || string.IsNullOrEmpty(strAccount))
            {
                return false;
            }

            DataGridViewQBEntry.enumQBNameFilterType nameFilter = m_DataGridViewExpenses.GetQBNameFilterType(strAccount);
            DataGridViewQBEntry.enumQBNameType nameTypeOnSelectedPayee = m_DataGridViewExpenses.GetQBNameType(strPayeeName, Resource.StrCustomerJobGridComboBox);

            if (DataGridViewQBEntry.enumQBNameType.kQBNameTypeNotFound == nameTypeOnSelectedPayee)
            {
                // A name missing from the Customer:Job list may be a vendor, so the vendors-only
                // list is tried next.
                nameTypeOnSelectedPayee = m_DataGridViewExpenses.GetQBNameType(strPayeeName, Resource.StrPayeeGridComboBoxVendorsOnly);
            }

            if (DataGridViewQBEntry.enumQBNameFilterType.kQBNameFilterTypeCustomersOnly == nameFilter &&
                DataGridViewQBEntry.enumQBNameType.kQBNameTypeVendor == nameTypeOnSelectedPayee)
            {
                return true;
            }

            if (DataGridViewQBEntry.enumQBNameFilterType.kQBNameFilterTypeVendorsOnly == nameFilter &&
                DataGridViewQBEntry.enumQBNameType.kQBNameTypeCustomerJob == nameTypeOnSelectedPayee)
            {
                return true;
            }

            return false;
        }

        private void RemoveExpensesListCurrentRow()
        {
            // The new row is never removed. For other rows, the current cell moves to column 0
            // before removal, and when one row remains it becomes current and the edit is
            // committed.
            if (m_DataGridViewExpenses.CurrentRow != null)
            {
                if (m_DataGridViewExpenses.CurrentRow.IsNewRow)
                {
                    //Nothing to do for new row
                }
                else
                {
                    m_DataGridViewExpenses.BeginEdit(true);
                    m_DataGridViewExpenses.CurrentCell = m_DataGridViewExpenses.CurrentRow.Cells[0];
                    m_DataGridViewExpenses.Rows.Remove(m_DataGridViewExpenses.CurrentRow);

                    if (m_DataGridViewExpenses.Rows.Count == 1)
                    {
                        //There should still be an autogenerated new row, so this select the first row
                        m_DataGridViewExpenses.CurrentCell = m_DataGridViewExpenses.Rows[0].Cells[0];
                        m_DataGridViewExpenses.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Enabled only while the grid has more rows than MINIMUM_ROW_COUNT.
        /// </summary>
        private void UpdateRemoveButton()
        {
            //Disable remove buttons when only one row is selected
            if (m_DataGridViewExpenses.RowCount > MINIMUM_ROW_COUNT)
            {
                m_BtnRemove.Enabled = true;
            }
            else
            {
                m_BtnRemove.Enabled = false;
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            DoRemoveRowFromExpenseGrid();
        }

        /// <summary>
        /// Removes the row, refreshes the button, then recomputes the total, which refreshes the
        /// button again.
        /// </summary>
        public void DoRemoveRowFromExpenseGrid()
        {
            this.RemoveExpensesListCurrentRow();
            this.UpdateRemoveButton();
            this.UpdateExpensesTotal();
        }
        #endregion  DataGridView events

        /// <summary>
        /// Row upkeep is done entirely by OLBUIUtility.MaintainGridRows on this grid.
        /// </summary>
        public void MaintainRows()
        {
            OLBUIUtility.MaintainGridRows(m_DataGridViewExpenses);
        }

        // Hook up a delegate for MaintainGridRows handler
        public event D_MaintainGridRows m_FuncMaintainGridRows;

        private void dataGridViewExpenses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Deferred so the grid has left edit mode before its rows are maintained.
            BeginInvoke(m_FuncMaintainGridRows);
        }

        private void SimpleTransaction_Load(object sender, EventArgs e)
        {
            // The button text is replaced from resources when the control loads, overriding the
            // designer text.
            this.m_BtnRemove.Text = Resource.StrBtnRemove;
        }

        private void m_DataGridViewExpenses_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Resets the grid cursor after a column resize.
            m_DataGridViewExpenses.Cursor = Cursors.Default;
        }

        private void SimpleTransaction_Resize(object sender, EventArgs e)
        {
            Point p = new Point();

            // The amount fields follow the current layout: Memo row when details or splits are
            // active, Account row otherwise. The returned point is not used.
            if (m_bHasSplitLines || this.m_bIsDetailsGridViewSet)
            {
                p = MoveAmountFieldsDown(p);
            }
            else
            {
                p = MoveAmountFieldsUp(p);
            }
        }

        private void m_DataGridViewExpenses_RowEnter(object sender, DataGridViewCellEventArgs e)
        { 
        }

        private void AutoCalcNewRow(int nRowIndex)
        {
        }

        private bool IsNewRow(int nRowIndex)
        {
            // A grid with a single row is never treated as new. Otherwise only the last row
            // counts, and only when all its cells are null or empty: with 3 rows, index 2 with
            // blank cells returns true.
            if (nRowIndex == 0 && 1 == m_DataGridViewExpenses.Rows.Count)
            {
                return false;
            }

            if (m_DataGridViewExpenses.Rows.Count - 1 == nRowIndex)
            {
                foreach (DataGridViewCell cell in m_DataGridViewExpenses.Rows[nRowIndex].Cells)
                {
                    if (null != cell.Value && !String.IsNullOrEmpty(cell.Value.ToString()))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private void ShowDetailsLink_MouseHover(object sender, EventArgs e)
        {
            // The tooltip text is set only while the link is visible and enabled.
            if (this.ShowDetailsLink.Visible && this.ShowDetailsLink.Enabled)
            {
                this.m_ToolTipShowHideSplits.SetToolTip(this.ShowDetailsLink, Resource.StrShowSplitsMouseHoverMsg);
            }
        }

        private void HideDetailsLink_MouseHover(object sender, EventArgs e)
        {
            // The tooltip text is set only while the link is visible and enabled.
            if (this.HideDetailsLink.Visible && this.HideDetailsLink.Enabled)
            {
                this.m_ToolTipShowHideSplits.SetToolTip(this.HideDetailsLink, Resource.StrHideSplitsMouseHoverMsg);
            }
        }

        /// <summary>
        /// Set by FillAmountInSplit after its first copy and cleared by ClearGridExpenses; hosts
        /// can read or reset it.
        /// </summary>
        public bool IsFirstTimeSplitAmountFilled;

        #region Button handers
        public delegate void RemoveButtonEnabledChangedHandler();
        public event RemoveButtonEnabledChangedHandler RemoveButtonEnabledChanged;

        /// <summary>
        /// Forwards the Remove button's enabled changes to RemoveButtonEnabledChanged.
        /// </summary>
        private void m_BtnRemove_EnabledChanged(object sender, EventArgs e)
        {
            if (null != RemoveButtonEnabledChanged)
            {
                RemoveButtonEnabledChanged();
            }
        }

        // Added for UI testing.
        public bool IsRemoveButtonEnabled()
        {
            return this.m_BtnRemove.Enabled;
        }
        #endregion Button Handlers

        #region Grid events
        public delegate void GridCellEnterHandler();
        public event GridCellEnterHandler GridCellEnter;

        /// <summary>
        /// Raises GridCellEnter when at least one handler is attached.
        /// </summary>
        protected virtual void OnGridCellEnterHandler()
        {
            if (null != this.GridCellEnter)
            {
                this.GridCellEnter();
            }
        }

        /// <summary>
        /// Raised when the grid gains focus, not on every cell entry; the CellEnter handler below
        /// is empty.
        /// </summary>
        private void m_DataGridViewExpenses_Enter(object sender, EventArgs e)
        {
            this.OnGridCellEnterHandler();
        }

        private void dataGridViewExpenses_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        public delegate void LeaveGridHandler();
        public event LeaveGridHandler LeaveGrid;

        /// <summary>
        /// Raises LeaveGrid when at least one handler is attached.
        /// </summary>
        protected virtual void OnLeaveGridHandler()
        {
            if (null != this.LeaveGrid)
            {
                this.LeaveGrid();
            }
        }

        private void m_DataGridViewExpenses_Leave(object sender, EventArgs e)
        {
            // Listeners are told first, then Validate runs validation for this container.
            this.OnLeaveGridHandler();
            this.Validate();
        }
        #endregion  Grid events

        #region Name Account change base and Tab functions
        public delegate void EnterControlforTabbingHandler(Control ctrl);
        public event EnterControlforTabbingHandler EnterControlforTabbing;

        /// <summary>
        /// Raises EnterControlforTabbing with the entered control when at least one handler is
        /// attached.
        /// </summary>
        protected virtual void OnEnterControlforTabbing(Control ctrl)
        {
            if (null != this.EnterControlforTabbing)
            {
                this.EnterControlforTabbing(ctrl);
            }
        }

        //Check which control is entered before actual combobox entering event occurs
        private void m_DateTimePicker_Enter(object sender, EventArgs e)
        {
            // Each input reports itself when entered, so the host knows which control is active
            // before the combo box's own enter logic runs.
            OnEnterControlforTabbing(this.m_DateTimePicker);
        }

        private void m_TextBoxNumber_Enter(object sender, EventArgs e)
        {
            OnEnterControlforTabbing(this.m_TextBoxNumber);
        }

        private void m_ComboBoxQBNames_Enter(object sender, EventArgs e)
        {
            OnEnterControlforTabbing(this.m_ComboBoxQBNames);
        }

        private void m_TextBoxMemo_Enter(object sender, EventArgs e)
        {
            OnEnterControlforTabbing(this.m_TextBoxMemo);
        }

        private void m_ComboBoxAccounts_Enter(object sender, EventArgs e)
        {
            OnEnterControlforTabbing(this.m_ComboBoxAccounts);
        }

        private void m_BtnRemove_Enter(object sender, EventArgs e)
        {
            OnEnterControlforTabbing(this.m_BtnRemove);
        }
        #endregion

        #region Events when user selects, deselects text into textbox.
        /// <summary>
        /// Forwarded from TextSelected on the number, memo and combo boxes, as wired in
        /// InitializeComponent.
        /// </summary>
        public event TextSelectedHandler TextSelected;

        private void OnTextSelected()
        {
            if (TextSelected != null)
            {
                TextSelected();
            }
        }

        /// <summary>
        /// Forwarded from TextUnSelected on the same child controls.
        /// </summary>
        public event TextUnSelectedHandler TextUnSelected;

        private void OnTextUnSelected()
        {
            if (TextUnSelected != null)
            {
                TextUnSelected();
            }
        }
        #endregion

        #region events for Copy & paste when any of components, such as gris, textbox, comb box, becomes focused or unfocused.
        /// <summary>
        /// Forwarded from the child boxes' PastableComponentEnter events, so the host can enable
        /// paste.
        /// </summary>
        public event PastableComponentEnterHandler PastableComponentEnter;
        private void OnPastableComponentEnter()
        {
            if (this.PastableComponentEnter != null)
            {
                this.PastableComponentEnter();
            }
        }

        /// <summary>
        /// Forwarded from the child boxes' PastableComponentLeave events.
        /// </summary>
        public event PastableComponentLeaveHandler PastableComponentLeave;
        private void OnPastableComponentLeave()
        {
            if (this.PastableComponentLeave != null)
            {
                this.PastableComponentLeave();
            }
        }
        #endregion 
        /// <summary>
        /// The host supplies this lookup. GetNameTopIndex passes "NAMES" and "VENDOR",
        /// GetAccountTopIndex passes "ACCOUNTS" and "EXPENSE", and both return -1 while it is
        /// unset.
        /// </summary>
        public delegate int D_GetTopIndex(String type, String column);

        private D_GetTopIndex m_FuncGetTopIndex;
        public D_GetTopIndex GetTopIndexDelegate
        {
            get
            {
                return m_FuncGetTopIndex;
            }
            set
            {
                m_FuncGetTopIndex = value;
            }
        }
        /// <summary>
        /// Called back by the names combo box through FuncGetTopIndex.
        /// </summary>
        public int GetNameTopIndex()
        {
            int position = -1;
            if (m_FuncGetTopIndex != null)
            {
                position = m_FuncGetTopIndex("NAMES", "VENDOR");
            }
            return position;
        }

        /// <summary>
        /// Called back by the accounts combo box and by the grid's account column.
        /// </summary>
        public int GetAccountTopIndex()
        {
            int position = -1;
            if (m_FuncGetTopIndex != null)
            {
                position = m_FuncGetTopIndex("ACCOUNTS", "EXPENSE");
            }
            return position;
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.Label Numberlabel;
        private System.Windows.Forms.Label Amountlabel;
        private System.Windows.Forms.Label MemoLabel;
        private System.Windows.Forms.Label AccountLabel;
        private System.Windows.Forms.Label DownlaodNameLabel;
        private System.Windows.Forms.ToolTip m_ToolTipShowHideSplits;
        private System.Windows.Forms.Label DownLoadEqualsLabel;
        private System.Windows.Forms.Label ExpensesLabel;
        private System.Windows.Forms.Label labelTotalExpense;
        public System.Windows.Forms.LinkLabel ShowDetailsLink;
        public System.Windows.Forms.LinkLabel HideDetailsLink;
        public System.Windows.Forms.Button m_BtnRemove;
        public ComboBoxQB m_ComboBoxQBNames;
        public DatePickerQB m_DateTimePicker;
        public ClipboardNotificationTextBox m_TextBoxNumber;
        public ClipboardNotificationTextBox m_TextBoxMemo;
        public ComboBoxQB m_ComboBoxAccounts;
        public DataGridViewQBEntry m_DataGridViewExpenses;
        private System.Windows.Forms.Label TableFooter;
        public System.Windows.Forms.Label m_Amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// Designer columns added to the grid in order Account, Amount, Memo, Customer:Job,
        /// Billable, Class. Billable starts read-only and Class hidden.
        /// </summary>
        private DataGridViewColumnComboBoxQB AccountGridComboBox;
        private DataGridViewColumnTextBoxQBAmount AmountGridTextBox;
        private DataGridViewColumnTextBoxQB MemoGridTextBox;
        private DataGridViewColumnComboBoxQB CustomerJobGridComboBox;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BillableGridCheckBox;
        private DataGridViewColumnComboBoxQB ClassGridComboBox;

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the two text boxes created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls at design-time positions that MoveObjectsUp and MoveObjectsDown
        /// later overwrite, and wires the event handlers. The grid disallows user-added and
        /// user-deleted rows, so rows change only through code and the Remove button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DateLabel = new System.Windows.Forms.Label();
            this.Numberlabel = new System.Windows.Forms.Label();
            this.Amountlabel = new System.Windows.Forms.Label();
            this.MemoLabel = new System.Windows.Forms.Label();
            this.AccountLabel = new System.Windows.Forms.Label();
            this.DownlaodNameLabel = new System.Windows.Forms.Label();
            this.m_ToolTipShowHideSplits = new System.Windows.Forms.ToolTip(this.components);
            this.m_DataGridViewExpenses = new PelbeTec.DataGridViewQBEntry();
            this.AccountGridComboBox = new PelbeTec.DataGridViewColumnComboBoxQB();
            this.AmountGridTextBox = new PelbeTec.DataGridViewColumnTextBoxQBAmount();
            this.MemoGridTextBox = new PelbeTec.DataGridViewColumnTextBoxQB();
            this.CustomerJobGridComboBox = new PelbeTec.DataGridViewColumnComboBoxQB();
            this.BillableGridCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ClassGridComboBox = new PelbeTec.DataGridViewColumnComboBoxQB();
            this.ShowDetailsLink = new System.Windows.Forms.LinkLabel();
            this.DownLoadEqualsLabel = new System.Windows.Forms.Label();
            this.HideDetailsLink = new System.Windows.Forms.LinkLabel();
            this.ExpensesLabel = new System.Windows.Forms.Label();
            this.labelTotalExpense = new System.Windows.Forms.Label();
            this.m_BtnRemove = new System.Windows.Forms.Button();
            this.TableFooter = new System.Windows.Forms.Label();
            this.m_Amount = new System.Windows.Forms.Label();
            this.m_TextBoxNumber = new PelbeTec.ClipboardNotificationTextBox(this.components);
            this.m_DateTimePicker = new PelbeTec.DatePickerQB();
            this.m_ComboBoxQBNames = new PelbeTec.ComboBoxQB();
            this.m_ComboBoxAccounts = new PelbeTec.ComboBoxQB();
            this.m_TextBoxMemo = new PelbeTec.ClipboardNotificationTextBox(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGridViewExpenses)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(13, 92);
            this.NameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(70, 17);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "Payee";
            this.m_ToolTipShowHideSplits.SetToolTip(this.NameLabel, "The person or company that you paid money to");
            // 
            // DateLabel
            // 
            this.DateLabel.Location = new System.Drawing.Point(13, 23);
            this.DateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(70, 17);
            this.DateLabel.TabIndex = 2;
            this.DateLabel.Text = "Date";
            this.m_ToolTipShowHideSplits.SetToolTip(this.DateLabel, "Date when this transaction occured.");
            // 
            // Numberlabel
            // 
            this.Numberlabel.Location = new System.Drawing.Point(13, 55);
            this.Numberlabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Numberlabel.Name = "Numberlabel";
            this.Numberlabel.Size = new System.Drawing.Size(70, 17);
            this.Numberlabel.TabIndex = 4;
            this.Numberlabel.Text = "Number";
            this.m_ToolTipShowHideSplits.SetToolTip(this.Numberlabel, "Check number or reference number for this transaction");
            // 
            // Amountlabel
            // 
            this.Amountlabel.AutoSize = true;
            this.Amountlabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Amountlabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Amountlabel.Location = new System.Drawing.Point(384, 184);
            this.Amountlabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Amountlabel.Name = "Amountlabel";
            this.Amountlabel.Size = new System.Drawing.Size(49, 13);
            this.Amountlabel.TabIndex = 6;
            this.Amountlabel.Text = "Amount";
            this.m_ToolTipShowHideSplits.SetToolTip(this.Amountlabel, "Read only field that comes from the bank.");
            // 
            // MemoLabel
            // 
            this.MemoLabel.Location = new System.Drawing.Point(16, 168);
            this.MemoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.MemoLabel.Name = "MemoLabel";
            this.MemoLabel.Size = new System.Drawing.Size(70, 17);
            this.MemoLabel.TabIndex = 8;
            this.MemoLabel.Text = "Memo";
            this.m_ToolTipShowHideSplits.SetToolTip(this.MemoLabel, "A note so you can remember why this transaction took place");
            // 
            // AccountLabel
            // 
            this.AccountLabel.Location = new System.Drawing.Point(16, 184);
            this.AccountLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.AccountLabel.Name = "AccountLabel";
            this.AccountLabel.Size = new System.Drawing.Size(70, 17);
            this.AccountLabel.TabIndex = 12;
            this.AccountLabel.Text = "Account";
            this.m_ToolTipShowHideSplits.SetToolTip(this.AccountLabel, "Account you want to apply this payment towards");
            // 
            // DownlaodNameLabel
            // 
            this.DownlaodNameLabel.AutoSize = true;
            this.DownlaodNameLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DownlaodNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(144)))), ((int)(((byte)(0)))));
            this.DownlaodNameLabel.Location = new System.Drawing.Point(267, 116);
            this.DownlaodNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.DownlaodNameLabel.Name = "DownlaodNameLabel";
            this.DownlaodNameLabel.Size = new System.Drawing.Size(181, 13);
            this.DownlaodNameLabel.TabIndex = 16;
            this.DownlaodNameLabel.Text = "OLB FI Download Payee Name";
            this.m_ToolTipShowHideSplits.SetToolTip(this.DownlaodNameLabel, "Downloaded name for the payee");
            this.DownlaodNameLabel.UseMnemonic = false;
            // 
            // m_DataGridViewExpenses
            // 
            this.m_DataGridViewExpenses.AllowUserToAddRows = false;
            this.m_DataGridViewExpenses.AllowUserToDeleteRows = false;
            this.m_DataGridViewExpenses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DataGridViewExpenses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_DataGridViewExpenses.BackgroundColor = System.Drawing.Color.White;
            this.m_DataGridViewExpenses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_DataGridViewExpenses.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_DataGridViewExpenses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_DataGridViewExpenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_DataGridViewExpenses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AccountGridComboBox,
            this.AmountGridTextBox,
            this.MemoGridTextBox,
            this.CustomerJobGridComboBox,
            this.BillableGridCheckBox,
            this.ClassGridComboBox});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(240)))), ((int)(((byte)(188)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_DataGridViewExpenses.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_DataGridViewExpenses.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.m_DataGridViewExpenses.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_DataGridViewExpenses.Location = new System.Drawing.Point(19, 228);
            this.m_DataGridViewExpenses.Margin = new System.Windows.Forms.Padding(4);
            this.m_DataGridViewExpenses.MultiSelect = false;
            this.m_DataGridViewExpenses.Name = "m_DataGridViewExpenses";
            this.m_DataGridViewExpenses.PastableComponentEnterHandler = null;
            this.m_DataGridViewExpenses.PastableComponentLeaveHandler = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_DataGridViewExpenses.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_DataGridViewExpenses.RowHeadersVisible = false;
            this.m_DataGridViewExpenses.RowTemplate.Height = 24;
            this.m_DataGridViewExpenses.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_DataGridViewExpenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_DataGridViewExpenses.Size = new System.Drawing.Size(514, 103);
            this.m_DataGridViewExpenses.TabIndex = 14;
            this.m_DataGridViewExpenses.TabStop = false;
            this.m_DataGridViewExpenses.TextSelectedHandler = null;
            this.m_DataGridViewExpenses.TextUnSelectedHandler = null;
            this.m_ToolTipShowHideSplits.SetToolTip(this.m_DataGridViewExpenses, "Split window where you can assign values to more than one account.");
            this.m_DataGridViewExpenses.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewExpenses_CellValueChanged);
            this.m_DataGridViewExpenses.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewExpenses_CellLeave);
            this.m_DataGridViewExpenses.Enter += new System.EventHandler(this.m_DataGridViewExpenses_Enter);
            this.m_DataGridViewExpenses.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_DataGridViewExpenses_RowEnter);
            this.m_DataGridViewExpenses.Leave += new System.EventHandler(this.m_DataGridViewExpenses_Leave);
            this.m_DataGridViewExpenses.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewExpenses_CellEndEdit);
            this.m_DataGridViewExpenses.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.m_DataGridViewExpenses_ColumnWidthChanged);
            // 
            // AccountGridComboBox
            // 
            this.AccountGridComboBox.HeaderText = "Account";
            this.AccountGridComboBox.Name = "AccountGridComboBox";
            this.AccountGridComboBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // AmountGridTextBox
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.AmountGridTextBox.DefaultCellStyle = dataGridViewCellStyle4;
            this.AmountGridTextBox.HeaderText = "Amount";
            this.AmountGridTextBox.Name = "AmountGridTextBox";
            // 
            // MemoGridTextBox
            // 
            this.MemoGridTextBox.HeaderText = "Memo";
            this.MemoGridTextBox.Name = "MemoGridTextBox";
            this.MemoGridTextBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // CustomerJobGridComboBox
            // 
            this.CustomerJobGridComboBox.HeaderText = "Customer:Job";
            this.CustomerJobGridComboBox.Name = "CustomerJobGridComboBox";
            // 
            // BillableGridCheckBox
            // 
            this.BillableGridCheckBox.HeaderText = "Billable";
            this.BillableGridCheckBox.Name = "BillableGridCheckBox";
            this.BillableGridCheckBox.ReadOnly = true;
            // 
            // ClassGridComboBox
            // 
            this.ClassGridComboBox.HeaderText = "Class";
            this.ClassGridComboBox.Name = "ClassGridComboBox";
            this.ClassGridComboBox.Visible = false;
            // 
            // ShowDetailsLink
            // 
            this.ShowDetailsLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ShowDetailsLink.AutoSize = true;
            this.ShowDetailsLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ShowDetailsLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.ShowDetailsLink.Location = new System.Drawing.Point(13, 146);
            this.ShowDetailsLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ShowDetailsLink.Name = "ShowDetailsLink";
            this.ShowDetailsLink.Size = new System.Drawing.Size(174, 13);
            this.ShowDetailsLink.TabIndex = 17;
            this.ShowDetailsLink.TabStop = true;
            this.ShowDetailsLink.Text = "Show splits, memo, date, number ...";
            this.ShowDetailsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowDetailsLink_LinkClicked);
            this.ShowDetailsLink.MouseHover += new System.EventHandler(this.ShowDetailsLink_MouseHover);
            // 
            // DownLoadEqualsLabel
            // 
            this.DownLoadEqualsLabel.AutoSize = true;
            this.DownLoadEqualsLabel.Location = new System.Drawing.Point(81, 116);
            this.DownLoadEqualsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.DownLoadEqualsLabel.Name = "DownLoadEqualsLabel";
            this.DownLoadEqualsLabel.Size = new System.Drawing.Size(140, 13);
            this.DownLoadEqualsLabel.TabIndex = 18;
            this.DownLoadEqualsLabel.Text = "Downloaded payee name = ";
            // 
            // HideDetailsLink
            // 
            this.HideDetailsLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HideDetailsLink.AutoSize = true;
            this.HideDetailsLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HideDetailsLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.HideDetailsLink.Location = new System.Drawing.Point(16, 402);
            this.HideDetailsLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.HideDetailsLink.Name = "HideDetailsLink";
            this.HideDetailsLink.Size = new System.Drawing.Size(169, 13);
            this.HideDetailsLink.TabIndex = 19;
            this.HideDetailsLink.TabStop = true;
            this.HideDetailsLink.Text = "Hide splits, memo, date, number ...";
            this.HideDetailsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HideDetailsLink_LinkClicked);
            this.HideDetailsLink.MouseHover += new System.EventHandler(this.HideDetailsLink_MouseHover);
            // 
            // ExpensesLabel
            // 
            this.ExpensesLabel.AutoSize = true;
            this.ExpensesLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExpensesLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExpensesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.ExpensesLabel.Location = new System.Drawing.Point(17, 204);
            this.ExpensesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ExpensesLabel.Name = "ExpensesLabel";
            this.ExpensesLabel.Size = new System.Drawing.Size(60, 13);
            this.ExpensesLabel.TabIndex = 20;
            this.ExpensesLabel.Text = "Expenses";
            // 
            // labelTotalExpense
            // 
            this.labelTotalExpense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalExpense.AutoEllipsis = true;
            this.labelTotalExpense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(243)))));
            this.labelTotalExpense.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalExpense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.labelTotalExpense.Location = new System.Drawing.Point(307, 336);
            this.labelTotalExpense.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTotalExpense.Name = "labelTotalExpense";
            this.labelTotalExpense.Size = new System.Drawing.Size(214, 18);
            this.labelTotalExpense.TabIndex = 22;
            this.labelTotalExpense.Text = "Total Expenses: $0.00";
            this.labelTotalExpense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelTotalExpense.Visible = false;
            // 
            // m_BtnRemove
            // 
            this.m_BtnRemove.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.m_BtnRemove.Location = new System.Drawing.Point(29, 335);
            this.m_BtnRemove.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnRemove.Name = "m_BtnRemove";
            this.m_BtnRemove.Size = new System.Drawing.Size(110, 21);
            this.m_BtnRemove.TabIndex = 23;
            this.m_BtnRemove.Text = "Remove Selected";
            this.m_BtnRemove.UseVisualStyleBackColor = false;
            this.m_BtnRemove.Visible = false;
            this.m_BtnRemove.Click += new System.EventHandler(this.RemoveButton_Click);
            this.m_BtnRemove.Enter += new System.EventHandler(this.m_BtnRemove_Enter);
            this.m_BtnRemove.EnabledChanged += new System.EventHandler(this.m_BtnRemove_EnabledChanged);
            // 
            // TableFooter
            // 
            this.TableFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(243)))));
            this.TableFooter.Location = new System.Drawing.Point(19, 331);
            this.TableFooter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TableFooter.Name = "TableFooter";
            this.TableFooter.Size = new System.Drawing.Size(514, 28);
            this.TableFooter.TabIndex = 24;
            // 
            // m_Amount
            // 
            this.m_Amount.CausesValidation = false;
            this.m_Amount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Amount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.m_Amount.Location = new System.Drawing.Point(445, 181);
            this.m_Amount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_Amount.Name = "m_Amount";
            this.m_Amount.Size = new System.Drawing.Size(88, 20);
            this.m_Amount.TabIndex = 25;
            this.m_Amount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_TextBoxNumber
            // 
            this.m_TextBoxNumber.Location = new System.Drawing.Point(88, 54);
            this.m_TextBoxNumber.Margin = new System.Windows.Forms.Padding(4);
            this.m_TextBoxNumber.MaxLength = 11;
            this.m_TextBoxNumber.Name = "m_TextBoxNumber";
            this.m_TextBoxNumber.Size = new System.Drawing.Size(124, 20);
            this.m_TextBoxNumber.TabIndex = 5;
            this.m_TextBoxNumber.TabStop = false;
            this.m_TextBoxNumber.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_TextBoxNumber.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_TextBoxNumber.Enter += new System.EventHandler(this.m_TextBoxNumber_Enter);
            this.m_TextBoxNumber.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_TextBoxNumber.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            this.m_TextBoxNumber.TextChanged += new System.EventHandler(this.NumberTextBox_TextChanged);
            // 
            // m_DateTimePicker
            // 
            this.m_DateTimePicker.CustomFormat = "mm/dd/yyyy";
            this.m_DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_DateTimePicker.Location = new System.Drawing.Point(88, 18);
            this.m_DateTimePicker.Margin = new System.Windows.Forms.Padding(4);
            this.m_DateTimePicker.Name = "m_DateTimePicker";
            this.m_DateTimePicker.Size = new System.Drawing.Size(124, 20);
            this.m_DateTimePicker.TabIndex = 3;
            this.m_DateTimePicker.TabStop = false;
            this.m_DateTimePicker.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.m_DateTimePicker.ValueChanged += new System.EventHandler(this.DateDateTimePicker_ValueChanged);
            this.m_DateTimePicker.Enter += new System.EventHandler(this.m_DateTimePicker_Enter);
            // 
            // m_ComboBoxQBNames
            // 
            this.m_ComboBoxQBNames.CausesValidation = false;
            this.m_ComboBoxQBNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_ComboBoxQBNames.DropDownHeight = 180;
            this.m_ComboBoxQBNames.IntegralHeight = false;
            this.m_ComboBoxQBNames.Location = new System.Drawing.Point(88, 86);
            this.m_ComboBoxQBNames.Margin = new System.Windows.Forms.Padding(4);
            this.m_ComboBoxQBNames.Name = "m_ComboBoxQBNames";
            this.m_ComboBoxQBNames.Size = new System.Drawing.Size(271, 21);
            this.m_ComboBoxQBNames.TabIndex = 1;
            this.m_ComboBoxQBNames.TabStop = false;
            this.m_ComboBoxQBNames.SelectionChangeCommitted += new System.EventHandler(this.m_ComboBoxQBNames_SelectionChangeCommitted);
            this.m_ComboBoxQBNames.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ComboBoxQBNames.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ComboBoxQBNames.Leave += new System.EventHandler(this.m_ComboBoxQBNames_Leave);
            this.m_ComboBoxQBNames.Enter += new System.EventHandler(this.m_ComboBoxQBNames_Enter);
            this.m_ComboBoxQBNames.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ComboBoxQBNames.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            this.m_ComboBoxQBNames.TextProgrammaticallyChanged += new PelbeTec.ComboBoxQB.D_TextProgrammaticallyChanged(this.m_ComboBoxQBNames_TextProgrammaticallyChanged);
            // 
            // m_ComboBoxAccounts
            // 
            this.m_ComboBoxAccounts.CausesValidation = false;
            this.m_ComboBoxAccounts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_ComboBoxAccounts.DropDownHeight = 180;
            this.m_ComboBoxAccounts.IntegralHeight = false;
            this.m_ComboBoxAccounts.Location = new System.Drawing.Point(88, 176);
            this.m_ComboBoxAccounts.Margin = new System.Windows.Forms.Padding(4);
            this.m_ComboBoxAccounts.Name = "m_ComboBoxAccounts";
            this.m_ComboBoxAccounts.Size = new System.Drawing.Size(271, 21);
            this.m_ComboBoxAccounts.TabIndex = 13;
            this.m_ComboBoxAccounts.TabStop = false;
            this.m_ComboBoxAccounts.SelectionChangeCommitted += new System.EventHandler(this.m_ComboBoxAccounts_SelectionChangeCommitted);
            this.m_ComboBoxAccounts.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_ComboBoxAccounts.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_ComboBoxAccounts.Leave += new System.EventHandler(this.m_ComboBoxAccounts_Leave);
            this.m_ComboBoxAccounts.Enter += new System.EventHandler(this.m_ComboBoxAccounts_Enter);
            this.m_ComboBoxAccounts.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_ComboBoxAccounts.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            // 
            // m_TextBoxMemo
            // 
            this.m_TextBoxMemo.Location = new System.Drawing.Point(87, 167);
            this.m_TextBoxMemo.Margin = new System.Windows.Forms.Padding(4);
            this.m_TextBoxMemo.Name = "m_TextBoxMemo";
            this.m_TextBoxMemo.Size = new System.Drawing.Size(271, 20);
            this.m_TextBoxMemo.TabIndex = 9;
            this.m_TextBoxMemo.PastableComponentLeave += new PelbeTec.PastableComponentLeaveHandler(this.OnPastableComponentLeave);
            this.m_TextBoxMemo.TextUnSelected += new PelbeTec.TextUnSelectedHandler(this.OnTextUnSelected);
            this.m_TextBoxMemo.Enter += new System.EventHandler(this.m_TextBoxMemo_Enter);
            this.m_TextBoxMemo.PastableComponentEnter += new PelbeTec.PastableComponentEnterHandler(this.OnPastableComponentEnter);
            this.m_TextBoxMemo.TextSelected += new PelbeTec.TextSelectedHandler(this.OnTextSelected);
            this.m_TextBoxMemo.TextChanged += new System.EventHandler(this.MemoTextBox_TextChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Memo";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 110;
            // 
            // SimpleTransaction
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.DownlaodNameLabel);
            this.Controls.Add(this.m_Amount);
            this.Controls.Add(this.m_BtnRemove);
            this.Controls.Add(this.labelTotalExpense);
            this.Controls.Add(this.ExpensesLabel);
            this.Controls.Add(this.HideDetailsLink);
            this.Controls.Add(this.DownLoadEqualsLabel);
            this.Controls.Add(this.ShowDetailsLink);
            this.Controls.Add(this.m_TextBoxNumber);
            this.Controls.Add(this.Numberlabel);
            this.Controls.Add(this.m_DateTimePicker);
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.m_ComboBoxQBNames);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.m_DataGridViewExpenses);
            this.Controls.Add(this.m_ComboBoxAccounts);
            this.Controls.Add(this.m_TextBoxMemo);
            this.Controls.Add(this.Amountlabel);
            this.Controls.Add(this.TableFooter);
            this.Controls.Add(this.AccountLabel);
            this.Controls.Add(this.MemoLabel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(550, 446);
            this.Name = "SimpleTransaction";
            this.Size = new System.Drawing.Size(550, 446);
            this.Load += new System.EventHandler(this.SimpleTransaction_Load);
            this.Resize += new System.EventHandler(this.SimpleTransaction_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGridViewExpenses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
