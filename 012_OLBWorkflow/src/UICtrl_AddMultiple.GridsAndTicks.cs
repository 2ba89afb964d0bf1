/*
 * Sets up and runs a two-grid picker of downloaded transactions. The constructor adds the columns,
 * loads matched rows into the upper grid and renamed or unmatched rows into the lower one, then
 * restores saved widths, splitter position and sort. Add ticks are held as the strings "True" and
 * "False", and the value-changed handlers keep the three select-all boxes, the ticks and the Add
 * Selected button in step. m_bInternalUpdate is the shared guard: code that changes ticks or cells
 * itself sets it, and those handlers then stand aside. Edits in the lower grid are handled after
 * their event returns, through BeginInvoke, and ticked rows are handed out as detached copies.
 * ValidateSelectedRows checks the ticked lower rows, showing a message for each refused row, or
 * recording it when m_bSilentValidation is set.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using PelbeTec;

namespace OLB_Workflow
{
    /// <summary>
    /// Add Multiple: the matched rows to confirm and the renamed and unmatched rows to add, each
    /// with its payee, account and class, ticked and added in one go.
    /// </summary>
    public partial class UICtrl_AddMultiple : UserControl
    {
        /// <summary>
        /// Standard Windows message numbers for cut, copy and paste; SendMessage below passes a
        /// message on to a window handle through the workflow control.
        /// </summary>
        private const int WM_CUT = 0x300;
        private const int WM_COPY = 0x301;
        private const int WM_PASTE = 0x302;
        /// <summary>
        /// Standard Windows virtual-key codes for Enter, Ctrl and the non-convert key.
        /// </summary>
        private const int _VK_RETURN = 0x0D;
        private const int _VK_CONTROL = 0x11;
        private const int _VK_NONCONVERT = 0x1D;

        /// <summary>
        /// Workflow control that this view registers with in the constructor; it supplies the
        /// preferences and the account, payee and class lookups used throughout.
        /// </summary>
        private readonly UICtrl_OLBWorkflow m_UICtrl;
        private readonly UIDataProvider m_DataProvider;
        private BindingSource m_bsAccountBindingSource;
        private string m_strAccountBindingSourceFilter;
        private Hashtable m_MapUnmatchedOriginalData = new Hashtable();
        /// <summary>
        /// Replaced by a fresh table at the start of every ValidateSelectedRows pass.
        /// </summary>
        private Hashtable m_InvalidRows = new Hashtable();
        /// <summary>
        /// Guard flag: while it is true, the select-all CheckedChanged handlers and both grids'
        /// CellValueChanged handlers do nothing. It is set around loading, restored sorts, bulk
        /// ticking and account updates.
        /// </summary>
        private bool m_bInternalUpdate;
        private bool m_bAddNewInProgress;
        private bool m_bSilentValidation;
        private bool m_bEnterUsedAsTab;
        /// <summary>
        /// While an add-new is in progress, a tick change in the lower grid sets this flag and the
        /// row index below; -1 means no row has been recorded.
        /// </summary>
        private bool m_bCheckBoxClickedWhenAddNewInProgress;
        private int m_nRowIndexForCheckBoxClickedWhenAddNewInProgress = -1;
        private string m_strAccountNameUncategorizedIncome = "";
        private string m_strAccountNameUncategorizedExpense = "";
        private DataGridViewCell m_CurrentUnmatchedGridCellForTabbing;
        private DataGridViewCell m_CurrentMatchedGridCellForTabbing;
        /// <summary>
        /// Controls in the order given to ListOfControls: matched box, matched grid, renamed box,
        /// unmatched box, unmatched grid, Add Selected, Cancel. m_MaxControlsInList keeps their
        /// count.
        /// </summary>
        private readonly ListOfControls m_CtrlLists;
        private readonly int m_MaxControlsInList;
        /// <summary>
        /// Delegates kept in fields so they can be passed to BeginInvoke, which runs them on the UI
        /// thread after the current handler returns.
        /// </summary>
        private readonly D_FuncCloseAddMultiple m_FuncCloseAddMultiple;
        private readonly D_DoMoveToNextControl m_FuncDoMoveToNextControl;
        private readonly D_HandleUnmatchedGridCellValueChanged m_FuncHandleUnmatchedGridCellValueChanged;

        public UICtrl_AddMultiple(UICtrl_OLBWorkflow uiCtrl, UIDataProvider dataProvider)
        {
            m_UICtrl = uiCtrl;
            m_DataProvider = dataProvider;
            // Must come before the control list and AddColumns, because it creates the controls
            // they use.
            InitializeComponent();
            m_UICtrl.RegisterAddMultiple(this);
            m_FuncCloseAddMultiple = CloseAddMultiple;
            m_FuncDoMoveToNextControl = MoveToNextControl;
            m_FuncHandleUnmatchedGridCellValueChanged = HandleUnmatchedGridCellValueChanged;
            m_CtrlLists = new ListOfControls(m_CtrlCheckBoxMatched, m_DataGridViewQBEntryMatched, m_CtrlCheckBoxRenamed,
                m_CtrlCheckBoxUnmatched, m_DataGridViewQBEntryUnmatched, m_BtnAddSelected, m_BtnCancel);
            m_MaxControlsInList = m_CtrlLists.Count;
            // The lower grid reports its internal processing through this delegate; only the start
            // (bStarted true) is acted on, by calling the sort-started handler.
            m_DataGridViewQBEntryUnmatched.m_FuncInternalProcessing += delegate (bool bStarted) { if (bStarted) DataGridViewQBEntryUnmatched_SortStarted(); };
            // Columns come first: LoadRows adds rows by position, and RestoreLayout looks columns
            // up by name.
            AddColumns();
            LoadRows();
            // Runs last, so a saved sort applies to the loaded rows; RestoreSort does nothing with
            // fewer than two rows.
            RestoreLayout();
        }

        /// <summary>
        /// The name set here is what every later lookup uses, as in
        /// row.Cells[UIData.strAddMultipleColumnNameUnmatchedAdd].
        /// </summary>
        private static DataGridViewColumn AddColumn(DataGridView grid, DataGridViewColumn column, string strName, string strHeader, bool bReadOnly, bool bVisible)
        {
            column.Name = strName;
            column.HeaderText = strHeader;
            column.ReadOnly = bReadOnly;
            column.Visible = bVisible;
            grid.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Builds an Add column of AddCell cells that hold bool.TrueString ("True") or
        /// bool.FalseString ("False"). In Fill mode, a FillWeight of 20 against a default-weight
        /// column's 100 makes it about a fifth as wide.
        /// </summary>
        private static DataGridViewCheckBoxColumn NewAddColumn()
        {
            return new DataGridViewCheckBoxColumn { CellTemplate = new AddCell(), ValueType = typeof(string), TrueValue = bool.TrueString, FalseValue = bool.FalseString, FillWeight = 20 };
        }

        /// <summary>
        /// The Add tick, held as the string of its TrueValue or FalseValue however it is made:
        /// Mono's check box cell ignores both, shows only bool values ticked and stores a click
        /// or Space as bool.
        /// </summary>
        private class AddCell : DataGridViewCheckBoxCell
        {
            /// <summary>
            /// True only when Value equals TrueValue, here the string "True"; a bool true, null or
            /// any other value reads as unticked.
            /// </summary>
            private bool IsTicked { get { return TrueValue.Equals(Value); } }

            protected override bool SetValue(int rowIndex, object value)
            {
                // Turns a bool into TrueValue or FalseValue before storing it, so true becomes
                // "True"; any other value is stored unchanged.
                return base.SetValue(rowIndex, value is bool ? ((bool)value ? TrueValue : FalseValue) : value);
            }

            public override object GetEditingCellFormattedValue(DataGridViewDataErrorContexts context)
            {
                // Gives the editing path a bool, so the editing state shows the real tick whatever
                // string is stored.
                return IsTicked;
            }

            protected override void OnContentClick(DataGridViewCellEventArgs e)
            {
                // Toggles the stored string itself and does not call the base handler, so one
                // click changes the value exactly once; a read-only cell ignores the click.
                if (!ReadOnly)
                {
                    Value = IsTicked ? FalseValue : TrueValue;
                }
            }

            protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
            {
                // Space toggles the same way when the key is released; other keys and read-only
                // cells are left alone.
                if (e.KeyData == Keys.Space && !ReadOnly)
                {
                    Value = IsTicked ? FalseValue : TrueValue;
                }
            }

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
            {
                // The base draws background, border, selection and focus but not the content
                // foreground, which is drawn below from the stored value.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                    paintParts & ~DataGridViewPaintParts.ContentForeground);
                if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
                {
                    // Draws a 13-pixel box centred in the cell, ticked when value equals
                    // TrueValue. For example, a 40 by 22 cell at (100, 50) gets its box at (113,
                    // 54).
                    CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2),
                        TrueValue.Equals(value) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
                }
            }
        }

        /// <summary>
        /// Column order here must match the order of the positional values in LoadRows' Rows.Add
        /// calls; inserting or moving a column shifts every later value into the wrong cell.
        /// </summary>
        private void AddColumns()
        {
            DataGridViewQBEntry matched = m_DataGridViewQBEntryMatched;
            AddColumn(matched, NewAddColumn(), UIData.strAddMultipleColumnNameMatchedAdd, "Add", false, true);
            AddColumn(matched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameMatchedStatus, "Status", true, true);
            AddColumn(matched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameMatchedDate, "Date", true, true);
            AddColumn(matched, new DataGridViewTextBoxColumn(), "MatchedNumber", "Number", true, true);
            AddColumn(matched, new DataGridViewTextBoxColumn(), "MatchedDescription", "Downloaded As", true, true);
            AddColumn(matched, new DataGridViewTextBoxColumn(), "MatchedPayment", "Payment", true, true);
            AddColumn(matched, new DataGridViewTextBoxColumn(), "MatchedDeposit", "Deposit", true, true);
            // Hidden column for the downloaded transaction's ID, the last of the eight values each
            // matched row gets.
            AddColumn(matched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameMatchedDownloadedTxnID, "", true, false);
            // The date column is registered with the grid's custom sort as DateTime.
            matched.AddCustomSortColumnInfo(UIData.strAddMultipleColumnNameMatchedDate, typeof(DateTime));

            DataGridViewQBEntry unmatched = m_DataGridViewQBEntryUnmatched;
            AddColumn(unmatched, NewAddColumn(), UIData.strAddMultipleColumnNameUnmatchedAdd, "Add", false, true);
            AddColumn(unmatched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameUnmatchedStatus, "Status", true, true);
            AddColumn(unmatched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameUnmatchedType, "Type", true, true);
            AddColumn(unmatched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameUnmatchedDate, "Date", true, true);
            AddColumn(unmatched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameUnmatchedNumber, "Number", true, true);
            AddColumn(unmatched, new DataGridViewTextBoxColumn(), UIData.strAddMultipleColumnNameUnmatchedDownloadedName, "Downloaded As", true, true);
            AddColumn(unmatched, new DataGridViewColumnComboBoxQB(), UIData.strAddMultipleColumnNameUnmatchedPayee, "Payee", false, true);
            AddColumn(unmatched, new DataGridViewColumnComboBoxQB(), UIData.strAddMultipleColumnNameUnmatchedAccount, "Account", false, true);
            // The Class column is shown only when m_UICtrl.UseClasses() is true, but it exists and
            // takes a value either way.
            AddColumn(unmatched, new DataGridViewColumnComboBoxQB(), UIData.strAddMultipleColumnNameUnmatchedClass, "Class", false, m_UICtrl.UseClasses());
            AddColumn(unmatched, new DataGridViewColumnTextBoxQBAmount(), UIData.strAddMultipleColumnNameUnmatchedPayment, "Payment", true, true);
            AddColumn(unmatched, new DataGridViewColumnTextBoxQBAmount(), UIData.strAddMultipleColumnNameUnmatchedDeposit, "Deposit", true, true);
            // Seven hidden columns. LoadRows fills them, in order, with the downloaded ID, the
            // account association, the downloaded name, the payee name as loaded, the memo, and
            // UIData.strNo for both the retained-earnings answer and the auto-selected flag.
            foreach (string strHidden in new[] { UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID, UIData.strAddMultipleColumnNameUnmatchedAccountAssociation,
                UIData.strAddMultipleColumnNameUnmatchedDataPayee, UIData.strAddMultipleColumnNameUnmatchedDataRenamedName,
                UIData.strAddMultipleColumnNameUnmatchedDataMemo, UIData.strAddMultipleColumnNameRetainedEarningsAnswer, UIData.strAddMultipleColumnNameRowAutoSelected })
            {
                AddColumn(unmatched, new DataGridViewTextBoxColumn(), strHidden, "", true, false);
            }
            unmatched.AddCustomSortColumnInfo(UIData.strAddMultipleColumnNameUnmatchedDate, typeof(DateTime));
            // Selection is by cell rather than by row.
            unmatched.SelectionMode = DataGridViewSelectionMode.CellSelect;

            // The payee, account and class lists are bound after the columns exist. The account
            // source is also kept in a field, together with the filter it had when fetched.
            DoRefreshDataBindingForQBNames(m_DataProvider.GetQBPayeesSplitTableDataBinding());
            m_bsAccountBindingSource = m_DataProvider.GetQBAccountsSplitTableDataBinding();
            m_strAccountBindingSourceFilter = m_bsAccountBindingSource.Filter;
            RefreshComboBoxDataBinding(m_bsAccountBindingSource, UIData.strAddMultipleColumnNameUnmatchedAccount);
            RefreshComboBoxDataBinding(m_DataProvider.GetQBClassesSplitTableDataBinding(), UIData.strAddMultipleColumnNameUnmatchedClass);
        }

        /// <summary>
        /// Matched rows go to the upper grid, ticked; renamed and unmatched rows to the lower one,
        /// with the name a rule gave them and the account a rule or the name's history gives. A
        /// renamed row with an account comes ticked.
        /// </summary>
        private void LoadRows()
        {
            // Set for the whole load, so adding rows triggers no value-changed handling; the
            // select-all boxes and the button are set once at the end instead.
            m_bInternalUpdate = true;
            string strAccountType = m_UICtrl.GetOLBAccountType();
            // Walks the unfiltered binding, so rows that the workflow is currently filtering out
            // are loaded too.
            foreach (DataRowView view in (DataView)m_DataProvider.GetOLBDataUnFilteredBinding().List)
            {
                DataRow row = view.Row;
                string strID = row[UIData.GetDownloadedPayeeIDColumnName()].ToString();
                string strStatus = row[UIData.strLHSDataColumnNameStatus].ToString();
                // A matched row gets all eight upper-grid values, ticked, and skips the rest of
                // the loop.
                if (m_DataProvider.IsMatched(row))
                {
                    m_DataGridViewQBEntryMatched.Rows.Add(bool.TrueString, strStatus, row[UIData.GetDownloadedPayeeDateColumnName()],
                        row[UIData.GetDownloadedPayeeNumberColumnName()], row[UIData.GetDownloadedPayeeDescriptionColumnName()],
                        row[UIData.strLHSDataColumnNamePayment], row[UIData.strLHSDataColumnNameDeposit], strID);
                    continue;
                }
                string strPayee = row[UIData.strLHSDataColumnNameQBLongName].ToString();
                // The account from the rules is used first. Only when it is empty and a payee is
                // known is the payee's association looked up, which may fill strAccount through
                // ref; otherwise the association stays UIData.strZero.
                string strAccount = row[UIData.strMatchingAccountByRules].ToString();
                string strAssociation = UIData.strZero;
                if (strAccount.Length == 0 && strPayee.Length > 0)
                {
                    strAssociation = m_UICtrl.GetAccountAssociationText(strPayee, ref strAccount);
                }
                // A row is ticked only when it is pre-fill, an account is known and the
                // association is not a split. For example, a pre-fill row whose payee association
                // comes back as split loads unticked, even with an account.
                bool bChecked = m_DataProvider.IsPreFill(row) && strAccount.Length > 0 && strAssociation != UIData.strSplit;
                // Eighteen values in column order: the eleven visible ones, with "" for Class,
                // then the seven hidden ones.
                int nIndex = m_DataGridViewQBEntryUnmatched.Rows.Add(bChecked ? bool.TrueString : bool.FalseString, strStatus,
                    TxnTypeHelper.GetInstance().GetTranscationType(m_DataProvider.GetAddMultipleTransactionType(row, strAccountType)),
                    row[UIData.GetDownloadedPayeeDateColumnName()], row[UIData.GetDownloadedPayeeNumberColumnName()],
                    row[UIData.GetDownloadedPayeeNameColumnName()], strPayee, strAccount, "",
                    row[UIData.strLHSDataColumnNamePayment], row[UIData.strLHSDataColumnNameDeposit], strID, strAssociation,
                    row[UIData.GetDownloadedPayeeNameColumnName()], strPayee, row[UIData.GetDownloadedMemoColumnName()], UIData.strNo, UIData.strNo);
                // A split association makes the account cell read-only.
                m_DataGridViewQBEntryUnmatched.Rows[nIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].ReadOnly = strAssociation == UIData.strSplit;
            }
            // Runs after every row is in place and before the guard is lifted.
            CloneUnmatchedData();
            m_bInternalUpdate = false;
            // Select-all states come from the loaded ticks. The matched box is ticked only when
            // the upper grid has rows and all of them are ticked.
            UpdateSelectAllRenamedOrUnmatchedCheckBox();
            SetSelectAllCheckBoxCheckState(UIData.strStatusTypeMatched, IsAllChecked(m_DataGridViewQBEntryMatched, UIData.strAddMultipleColumnNameMatchedAdd, null));
            SetBtnAddSelectedState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Window size and position are restored from the settings named here.
            UICtrl_OLBWorkflow.RestoreWindowPlacement(this, "DlgAddMultipleDialogSize", "DlgAddMultipleDialogPosition", true);
        }

        private void RestoreLayout()
        {
            RestoreColumnWidths(m_DataGridViewQBEntryMatched, Properties.Settings.Default.DlgAddMultipleMatchedGrid);
            RestoreColumnWidths(m_DataGridViewQBEntryUnmatched, Properties.Settings.Default.DlgAddMultipleUnmatchedGrid);
            m_MainSplitContainer.SplitterDistance = Properties.Settings.Default.DlgAddMultipleSplitterDistance;
            RestoreSort(m_DataGridViewQBEntryMatched, Properties.Settings.Default.DlgAddMultipleMatchedGridSortedColumn,
                Properties.Settings.Default.DlgAddMultipleMatchedGridColumnSortOrder);
            RestoreSort(m_DataGridViewQBEntryUnmatched, Properties.Settings.Default.DlgAddMultipleUnmatchedGridSortedColumn,
                Properties.Settings.Default.DlgAddMultipleUnmatchedGridColumnSortOrder);
        }

        /// <summary>
        /// A null table leaves every width as it is. A column whose name has no int entry keeps its
        /// width, and saved names with no matching column are never read.
        /// </summary>
        private static void RestoreColumnWidths(DataGridView grid, Hashtable widths)
        {
            if (widths == null)
            {
                return;
            }
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (widths[column.Name] is int)
                {
                    column.Width = (int)widths[column.Name];
                }
            }
        }

        private void RestoreSort(DataGridView grid, string strColumnName, System.ComponentModel.ListSortDirection direction)
        {
            // Sorts only when a column name was saved, that column still exists and there are at
            // least two rows; the guard flag is held across the sort.
            if (strColumnName != null && grid.Columns[strColumnName] != null && grid.Rows.Count > 1)
            {
                m_bInternalUpdate = true;
                grid.Sort(grid.Columns[strColumnName], direction);
                m_bInternalUpdate = false;
            }
        }

        /// <summary>
        /// The ticked rows of a grid, copied into a grid of their own, as AddMultiple reads them.
        /// </summary>
        private static DataGridViewRowCollection GetCheckedRows(DataGridView grid, string strAddColumnName)
        {
            // A new grid that is never shown, holding clones of every column, so each copied row
            // has the same cells and column names as its source.
            DataGridView checkedRows = new DataGridView { AllowUserToAddRows = false };
            foreach (DataGridViewColumn column in grid.Columns)
            {
                checkedRows.Columns.Add((DataGridViewColumn)column.Clone());
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Only rows whose Add cell holds exactly "True" are copied.
                if (bool.TrueString.Equals(row.Cells[strAddColumnName].Value))
                {
                    DataGridViewRow copy = (DataGridViewRow)row.Clone();
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        // Each value is copied across, with null written as "", so readers of the
                        // copies find no null cells.
                        copy.Cells[i].Value = row.Cells[i].Value ?? "";
                    }
                    checkedRows.Rows.Add(copy);
                }
            }
            // The returned collection belongs to the new grid, so later edits to the on-screen
            // rows do not reach it.
            return checkedRows.Rows;
        }

        public DataGridViewRowCollection GetCheckedMatchedRows()
        {
            return GetCheckedRows(m_DataGridViewQBEntryMatched, UIData.strAddMultipleColumnNameMatchedAdd);
        }

        public DataGridViewRowCollection GetCheckedUnmatchedRows()
        {
            return GetCheckedRows(m_DataGridViewQBEntryUnmatched, UIData.strAddMultipleColumnNameUnmatchedAdd);
        }

        /// <summary>
        /// Passes straight through to the workflow control's SendMessage.
        /// </summary>
        private static int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam)
        {
            return UICtrl_OLBWorkflow.SendMessage(hwnd, wMsg, wParam, lParam);
        }

        #region Ticks and the select-all check boxes

        /// <summary>
        /// True only if at least one row is in scope and every row in scope is ticked. A null
        /// strStatus puts every row in scope; otherwise only rows whose lower-grid status equals it
        /// count. For example, two ticked renamed rows and one unticked unmatched row give true for
        /// renamed and false for unmatched; no rows in scope gives false.
        /// </summary>
        private static bool IsAllChecked(DataGridView grid, string strAddColumnName, string strStatus)
        {
            bool bAny = false;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (strStatus != null && !strStatus.Equals(row.Cells[UIData.strAddMultipleColumnNameUnmatchedStatus].Value))
                {
                    continue;
                }
                if (!bool.TrueString.Equals(row.Cells[strAddColumnName].Value))
                {
                    return false;
                }
                bAny = true;
            }
            return bAny;
        }

        private bool IsUnmatchedGridAllRowsChecked(string strStatus)
        {
            return IsAllChecked(m_DataGridViewQBEntryUnmatched, UIData.strAddMultipleColumnNameUnmatchedAdd, strStatus);
        }

        /// <summary>
        /// Any status other than matched or renamed gives the unmatched box.
        /// </summary>
        private CheckBox GetSelectAllCheckBox(string strStatus)
        {
            return strStatus == UIData.strStatusTypeMatched ? m_CtrlCheckBoxMatched
                : strStatus == UIData.strStatusTypeRenamed ? m_CtrlCheckBoxRenamed : m_CtrlCheckBoxUnmatched;
        }

        private void SetSelectAllCheckBoxCheckState(string strStatus, bool bChecked)
        {
            // Saves and restores the guard rather than clearing it, so setting Checked here never
            // runs CheckAllRows, and a caller that had already set the guard keeps it set.
            bool bInternalUpdate = m_bInternalUpdate;
            m_bInternalUpdate = true;
            GetSelectAllCheckBox(strStatus).Checked = bChecked;
            m_bInternalUpdate = bInternalUpdate;
        }

        /// <summary>
        /// Ticks or clears every row of a status as its select-all box now says.
        /// </summary>
        private void CheckAllRows(string strStatus)
        {
            // Returns when the box was changed by code, so only a user's change spreads to the
            // rows.
            if (m_bInternalUpdate)
            {
                return;
            }
            bool bMatched = strStatus == UIData.strStatusTypeMatched;
            DataGridView grid = bMatched ? m_DataGridViewQBEntryMatched : m_DataGridViewQBEntryUnmatched;
            string strValue = GetSelectAllCheckBox(strStatus).Checked ? bool.TrueString : bool.FalseString;
            // Held across the loop so the per-cell handlers do not recompute the select-all boxes
            // for every row.
            m_bInternalUpdate = true;
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The matched box covers every upper row; each of the other two boxes covers only
                // the lower rows with its own status.
                if (bMatched || strStatus.Equals(row.Cells[UIData.strAddMultipleColumnNameUnmatchedStatus].Value))
                {
                    row.Cells[bMatched ? UIData.strAddMultipleColumnNameMatchedAdd : UIData.strAddMultipleColumnNameUnmatchedAdd].Value = strValue;
                }
            }
            m_bInternalUpdate = false;
            SetBtnAddSelectedState();
        }

        private void m_CtrlCheckBoxMatched_CheckedChanged(object sender, EventArgs e) { CheckAllRows(UIData.strStatusTypeMatched); }
        private void m_CtrlCheckBoxRenamed_CheckedChanged(object sender, EventArgs e) { CheckAllRows(UIData.strStatusTypeRenamed); }
        private void m_CtrlCheckBoxUnmatched_CheckedChanged(object sender, EventArgs e) { CheckAllRows(UIData.strStatusTypeUnmatched); }

        /// <summary>
        /// Flips the box; its CheckedChanged handler then ticks or clears the rows.
        /// </summary>
        private void DoHandleSelectAllMatchedCheckBox() { m_CtrlCheckBoxMatched.Checked = !m_CtrlCheckBoxMatched.Checked; }
        private void DoHandleSelectAllRenamedCheckBox() { m_CtrlCheckBoxRenamed.Checked = !m_CtrlCheckBoxRenamed.Checked; }
        private void DoHandleSelectAllUnmatchedCheckBox() { m_CtrlCheckBoxUnmatched.Checked = !m_CtrlCheckBoxUnmatched.Checked; }

        /// <summary>
        /// Add Selected is enabled while at least one row of either grid is ticked.
        /// </summary>
        private void SetBtnAddSelectedState()
        {
            // Stops at the first ticked row it finds; the lower grid is scanned only when the
            // upper grid has none.
            m_BtnAddSelected.Enabled = IsAnyChecked(m_DataGridViewQBEntryMatched, UIData.strAddMultipleColumnNameMatchedAdd)
                || IsAnyChecked(m_DataGridViewQBEntryUnmatched, UIData.strAddMultipleColumnNameUnmatchedAdd);
        }

        private static bool IsAnyChecked(DataGridView grid, string strAddColumnName)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (bool.TrueString.Equals(row.Cells[strAddColumnName].Value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needed because the value-changed handler runs later through BeginInvoke, when the row
        /// may no longer exist.
        /// </summary>
        private bool IsValidUnmatchedGridRowIndex(int nRowIndex)
        {
            return nRowIndex >= 0 && nRowIndex < m_DataGridViewQBEntryUnmatched.Rows.Count;
        }

        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // A check box edit is committed at once, so CellValueChanged fires on the click itself
            // rather than when the cell loses focus.
            if (grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void DataGridViewQBEntryMatched_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips changes made by code and the header row (index -1), then recomputes the box
            // from every upper row.
            if (!m_bInternalUpdate && e.RowIndex >= 0)
            {
                SetSelectAllCheckBoxCheckState(UIData.strStatusTypeMatched,
                    IsAllChecked(m_DataGridViewQBEntryMatched, UIData.strAddMultipleColumnNameMatchedAdd, null));
                SetBtnAddSelectedState();
            }
        }

        private void DataGridViewQBEntryUnmatched_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_bInternalUpdate && e.RowIndex >= 0)
            {
                // Handled after this event returns, with the same event arguments.
                BeginInvoke(m_FuncHandleUnmatchedGridCellValueChanged, e);
            }
        }

        /// <summary>
        /// A new payee brings the accounts it was used with; a row the user changed is ticked once.
        /// </summary>
        private void HandleUnmatchedGridCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (!IsValidUnmatchedGridRowIndex(e.RowIndex))
            {
                return;
            }
            string strColumnName = m_DataGridViewQBEntryUnmatched.Columns[e.ColumnIndex].Name;
            DataGridViewRow row = m_DataGridViewQBEntryUnmatched.Rows[e.RowIndex];
            // A tick change only refreshes the select-all boxes and the button; it never reaches
            // the auto-select step below.
            if (strColumnName == UIData.strAddMultipleColumnNameUnmatchedAdd)
            {
                // During an add-new, the change is also remembered together with its row index.
                if (m_bAddNewInProgress)
                {
                    m_bCheckBoxClickedWhenAddNewInProgress = true;
                    m_nRowIndexForCheckBoxClickedWhenAddNewInProgress = e.RowIndex;
                }
                UpdateSelectAllRenamedOrUnmatchedCheckBox();
                SetBtnAddSelectedState();
                return;
            }
            if (strColumnName == UIData.strAddMultipleColumnNameUnmatchedPayee)
            {
                object payee = row.Cells[strColumnName].Value;
                // The guard is set so the account cell written by UpdateAccountCell does not come
                // back through this handler.
                m_bInternalUpdate = true;
                UpdateAccountCell(e.RowIndex, payee == null ? "" : payee.ToString());
                m_bInternalUpdate = false;
            }
            // Any edit other than a tick, including a payee change, goes through the one-time
            // auto-select for its row.
            HandleOneTimeAutoSelectRow(e.RowIndex);
            SetBtnAddSelectedState();
        }

        #endregion

        #region Keys

        private void BtnAddSelected_Click(object sender, EventArgs e)
        {
            DoHandleAddSelectedBtn();
        }

        /// <summary>
        /// Enter moves to the next field when the preference says so, else adds the ticked rows.
        /// </summary>
        private void DoHandleEnterKey()
        {
            // With the preference on, Enter acts as Tab: the flag is set, and the move runs after
            // the key event with both arguments true.
            if (m_UICtrl.IsPressingEnterMovesBetweenFieldsPreferenceOn())
            {
                m_bEnterUsedAsTab = true;
                BeginInvoke(m_FuncDoMoveToNextControl, true, true);
                return;
            }
            DoHandleAddSelectedBtn();
        }

        /// <summary>
        /// Ctrl+Enter always adds, whatever the preference.
        /// </summary>
        private void DoHandleCTRLEnterKey()
        {
            DoHandleAddSelectedBtn();
        }

        #endregion

        #region Validation of the ticked rows

        /// <summary>
        /// Checks each ticked unmatched or renamed row as the workflow's rules say: an account
        /// that the row's kind and payee may use, or, with none, the uncategorized account when
        /// the company requires accounts. False when any row fails; a transfer that cannot be
        /// made is unticked.
        /// </summary>
        private bool ValidateSelectedRows()
        {
            m_InvalidRows = new Hashtable();
            bool bValid = true;
            // Only lower-grid rows are checked. Checking goes on after a failure, so in non-silent
            // mode each refused row shows its own message.
            foreach (DataGridViewRow row in m_DataGridViewQBEntryUnmatched.Rows)
            {
                if (!bool.TrueString.Equals(row.Cells[UIData.strAddMultipleColumnNameUnmatchedAdd].Value))
                {
                    continue;
                }
                ValidationData validationData = new ValidationData();
                validationData.m_nRowIndex = row.Index;
                validationData.m_bRowSelected = true;
                validationData.strAccountName = CellText(row, UIData.strAddMultipleColumnNameUnmatchedAccount);
                validationData.strPayeeName = CellText(row, UIData.strAddMultipleColumnNameUnmatchedPayee);
                validationData.strTransactionType = CellText(row, UIData.strAddMultipleColumnNameUnmatchedType);
                validationData.strOLBAccountName = m_UICtrl.GetOLBAccountLongName();
                validationData.m_bPreferenceRequireAccounts = m_UICtrl.IsRequireAccountsPreferenceOn();
                validationData.m_bPreferenceWarninigForRetainedEarningsAccount = m_UICtrl.IsRetainedEarningsWarningPreferenceOn();
                // Type lookups run only for non-empty names, and the special type is skipped when
                // the association is a split.
                if (validationData.strPayeeName.Length > 0)
                {
                    validationData.strPayeeType = m_UICtrl.GetPayeeType(validationData.strPayeeName);
                }
                if (validationData.strAccountName.Length > 0)
                {
                    validationData.strAccountType = m_UICtrl.GetAccountType(validationData.strAccountName);
                    if (CellText(row, UIData.strAddMultipleColumnNameUnmatchedAccountAssociation) != UIData.strSplit)
                    {
                        validationData.strAccountSpecialType = m_UICtrl.GetAccountSpecialType(validationData.strAccountName);
                    }
                }
                // An empty account goes to HandleRowWithoutAccount, any other to HandleRowAccount.
                bool bRowValid = validationData.strAccountName.Length == 0 ? HandleRowWithoutAccount(validationData, row) : HandleRowAccount(validationData);
                if (!bRowValid)
                {
                    bValid = false;
                    // Only refusals that ask for it untick the row; other refused rows stay
                    // ticked.
                    if (validationData.m_bUnselectRow)
                    {
                        DoUnSelectRow(row.Index);
                    }
                }
            }
            return bValid;
        }

        /// <summary>
        /// Null reads as "".
        /// </summary>
        private static string CellText(DataGridViewRow row, string strColumnName)
        {
            object value = row.Cells[strColumnName].Value;
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Refuses a row: records it in silent validation, else tells the user why.
        /// </summary>
        private bool RefuseRow(ValidationData validationData, string strMessage, bool bUnselectRow)
        {
            // Always returns false; the untick request is stored before the row is recorded or the
            // message is shown.
            validationData.m_bUnselectRow = bUnselectRow;
            if (m_bSilentValidation)
            {
                RecordRowValidationError(validationData);
            }
            else
            {
                MessageBox.Show(strMessage, Resource.StrAddMultipleValidateAccountTitle);
            }
            return false;
        }

        private bool HandleRowAccount(ValidationData validationData)
        {
            // The payee type is blank when there is no payee, so a type left in validationData
            // cannot satisfy the vendor or customer checks.
            string strPayeeType = validationData.strPayeeName.Length == 0 ? "" : validationData.strPayeeType;
            bool bTransfer = validationData.strTransactionType == UIData.strTransactionTypeTransfer;
            bool bPayableOrReceivable = validationData.strAccountType == UIData.strAccountTypeAccountsPayable
                || validationData.strAccountType == UIData.strAccountTypeAccountsReceivable;
            // Checks run in order and the first failure decides the message. For example, a
            // payable account with a customer payee stops at the vendors check and the row stays
            // ticked. Only the balance-sheet transfer check unticks the row.
            if (validationData.strOLBAccountName == validationData.strAccountName)
            {
                return RefuseRow(validationData, Resource.StrAddMultipleValidateAccountCantUseThisAccount.Replace("[AccountName]", validationData.strAccountName), false);
            }
            if (validationData.strAccountType == UIData.strAccountTypeAccountsPayable && strPayeeType != UIData.strQBNameTypeVendor)
            {
                return RefuseRow(validationData, Resource.StrAddMultipleValidateAccountUseVendors, false);
            }
            if (validationData.strAccountType == UIData.strAccountTypeAccountsReceivable
                && strPayeeType != UIData.strQBNameTypeCustomerJob && strPayeeType != UIData.strQBNameTypeJob)
            {
                return RefuseRow(validationData, Resource.StrAddMultipleValidateAccountUseCustomers, false);
            }
            if (validationData.strAccountSpecialType == UIData.strAccountSpecialTypeSalesTax && strPayeeType != UIData.strQBNameTypeVendor)
            {
                return RefuseRow(validationData, Resource.StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount, false);
            }
            if (validationData.strAccountSpecialType == UIData.strAccountSpecialTypeUndepositedFunds)
            {
                return RefuseRow(validationData, Resource.StrAddMultipleValidateAccountCantUseUndepositedFunds, false);
            }
            // The balance-sheet answer is a string compared with UIData.strFALSE; a payable or
            // receivable account gets its own message.
            if (bTransfer && m_UICtrl.GetQBAccountIsBalanceSheet(validationData.strAccountName) == UIData.strFALSE)
            {
                return RefuseRow(validationData, bPayableOrReceivable ? Resource.StrAddMultipleValidateAccountCannotBeAPorAR
                    : Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet, true);
            }
            // A row that passes every check goes on to the retained-earnings check, whose result
            // becomes the row's result.
            return HandleRetainedEarningsAccount(validationData);
        }

        /// <summary>
        /// A row without an account: a transfer cannot be made; any other row passes, unless the
        /// company requires accounts, when the user may send it to the uncategorized account of
        /// its side (a credit card's sides are the other way round).
        /// </summary>
        private bool HandleRowWithoutAccount(ValidationData validationData, DataGridViewRow row)
        {
            // A transfer with no account is refused and unticked.
            if (validationData.strTransactionType == UIData.strTransactionTypeTransfer)
            {
                return RefuseRow(validationData, Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet, true);
            }
            if (!validationData.m_bPreferenceRequireAccounts)
            {
                return true;
            }
            // The side comes from IsDeposit and is reversed for credit card and credit card credit
            // types, so a deposit on a credit card row is treated as expense.
            bool bIncome = IsDeposit(row);
            if (validationData.strTransactionType == UIData.strTransactionTypeCreditCard
                || validationData.strTransactionType == UIData.strTransactionTypeCreditCardCredit)
            {
                bIncome = !bIncome;
            }
            // In silent mode the row is only recorded and fails; the user is not asked.
            if (m_bSilentValidation)
            {
                RecordRowValidationError(validationData);
                return false;
            }
            string strMessage = bIncome ? Resource.StrAddMultipleRequireAccountsWarningForIncomeAccount : Resource.StrAddMultipleRequireAccountsWarningForExpenseAccount;
            // Any answer other than Yes fails the row and leaves it ticked.
            if (DialogResult.Yes != MessageBox.Show(strMessage, Resource.StrAddMultipleRequireAccountsWarningTitle, MessageBoxButtons.YesNo))
            {
                return false;
            }
            // Yes writes that side's uncategorized account into the cell and passes the row. The
            // write is not under the guard, so it goes through the lower grid's value-changed
            // handling like a user edit.
            row.Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].Value = bIncome ? GetAccountNameUncategorizedIncome() : GetAccountNameUncategorizedExpense();
            return true;
        }

        #endregion
    }
}
