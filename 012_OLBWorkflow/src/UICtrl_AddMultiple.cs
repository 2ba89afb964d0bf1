/*
 * Drives a dialog that adds several downloaded transactions at once, showing a matched grid and an
 * editable unmatched grid. A snapshot of each unmatched row's payee, account and class, keyed by
 * downloaded transaction ID, is taken by CloneUnmatchedData; IsRowDirty compares rows against it
 * to decide dirtiness for cancel prompts and one-time auto-selection. Add Selected validates, asks
 * m_UICtrl to process the rows, then posts a close with a refresh flag; cancel and close both go
 * through m_UICtrl.DoCloseQBFormAddMultiple. The shared m_bInternalUpdate flag is raised around
 * programmatic cell writes and during sorting so those changes can be told apart from user edits,
 * and grid layout is saved to user settings on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace OLB_Workflow
{
    /// <summary>
    /// User control
    /// </summary>
    public partial class UICtrl_AddMultiple : UserControl
    {
        /// <summary>
        /// Handles Add Selected: validates the unmatched rows, has m_UICtrl process them, and then
        /// schedules closing of the dialog with a flag saying whether the entry list needs
        /// refreshing.
        /// </summary>
        private void DoHandleAddSelectedBtn()
        {     
            // Focus moves to the button before anything else, so focus leaves the grids even when
            // the handler then returns early.
            m_BtnAddSelected.Focus();
            // if add new in progress, return
            if (m_bAddNewInProgress)
            {
                return;
            }

            // A disabled or hidden button does nothing, so a repeated trigger after the first
            // click has disabled it is ignored.
            if (m_BtnAddSelected.Enabled && m_BtnAddSelected.Visible)
            {
                // Disabling before validation blocks a second click while this one is being
                // handled; on the success path the button stays disabled because the dialog is
                // about to close.
                m_BtnAddSelected.Enabled = false; // diable add button after clicking
                
                // validate if any "Y" row does not have an account
                bool bError = ValidateSelectedRows();                
                // ValidateSelectedRows returns false when validation fails, so this branch is the
                // failure case.
                if (!bError)
				{
                    MessageBox.Show(Resource.StrAddMultipleFormValidationError,
                        Resource.StrAddMultipleRequireAccountsWarningTitle);

                    // Re-enables the button according to the current row state so the user can
                    // correct the rows and try again.
                    SetBtnAddSelectedState();

                    return;
				}
				
                // process selected transactions
                bool bSuccess = m_UICtrl.ProcessAddMultipleTransactions();                

                
                // Argument array for the posted delegate: its single string is passed on as the
                // refresh flag, "Yes" to refresh and empty for no refresh, the same empty value
                // OnCancel passes.
                object[] param1 = new object[1];
  
                if (bSuccess)
                {
                    param1[0] = "Yes";
                }
                // For no transactions being changed, then no need to refresh QB list.
                else
                {
                    param1[0] = "";
                }

                // Invoke close form using delegation
                // Having this thread follow the same path as the main OLB thread causes problems for the user and 
                // QB.  This AYSNC call makes sure we allow this button to get processed then close our dialog
                this.BeginInvoke(m_FuncCloseAddMultiple, param1);
            }
        }

        /// <summary>
        /// Receives the refresh flag built in DoHandleAddSelectedBtn ("Yes" or empty) and passes it
        /// straight to m_UICtrl, which does the closing and refreshing.
        /// </summary>
        private void CloseAddMultiple(String strRefreshYes)
        {
            // close the add multiple dialog which was showing modlessly
            // also refresh quick entry window 
            m_UICtrl.DoCloseQBFormAddMultiple(strRefreshYes);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Cancel call
            OnCancel();
        }

        /// <summary>
        /// Closes without processing; the discard prompt appears only when at least one unmatched
        /// row differs from its snapshot.
        /// </summary>
        private void OnCancel()
        {
            if (IsFormDirty())
            {
                DialogResult dr = MessageBox.Show(Resource.StrAddMultipleDiscardChangesMsg,
                                Resource.StrAddMultipleDiscardChangesTitle,
                                MessageBoxButtons.YesNo);

                // Answering No keeps the dialog open with all edits intact.
                if (dr.Equals(DialogResult.No))
                {
                    return;
                }
            }

            // Empty flag means no refresh of the entry list is requested, since nothing was added.
            m_UICtrl.DoCloseQBFormAddMultiple("");
        }

        private void OnClosing(object sender, EventArgs e)
        {
            // Puts the account binding source filter back to the value held in
            // m_strAccountBindingSourceFilter before the layout is saved, so the account list is
            // not left filtered.
            m_bsAccountBindingSource.Filter = m_strAccountBindingSourceFilter;//Fix of Disappear of Account List of ALL Items.

            SaveLayout();
        }

        /// <summary>
        /// Writes column widths, dialog size and position, splitter distance and the sort column
        /// and direction of both grids into user settings, then saves them.
        /// </summary>
        private void SaveLayout()
        {
            // Settings start out null until first saved, so the tables are created here before
            // anything is added to them.
            if (Properties.Settings.Default.DlgAddMultipleMatchedGrid == null)
            {
                Properties.Settings.Default.DlgAddMultipleMatchedGrid = new Hashtable();
            }

            if (Properties.Settings.Default.DlgAddMultipleUnmatchedGrid == null)
            {
                Properties.Settings.Default.DlgAddMultipleUnmatchedGrid = new Hashtable();
            }

            if (Properties.Settings.Default.DlgAddMultipleMatchedGridSortedColumn == null)
            {
                Properties.Settings.Default.DlgAddMultipleMatchedGridSortedColumn = UIData.strAddMultipleColumnNameMatchedDate;
            }

            if (Properties.Settings.Default.DlgAddMultipleUnmatchedGridSortedColumn == null)
            {
                Properties.Settings.Default.DlgAddMultipleUnmatchedGridSortedColumn = UIData.strAddMultipleColumnNameUnmatchedDate;
            }

            // column widths
            Properties.Settings.Default.DlgAddMultipleMatchedGrid.Clear();
            // The table is cleared first and refilled, so only columns present now are stored; a
            // column name seen twice would make Hashtable.Add throw.
            foreach (DataGridViewColumn dgvColumn in m_DataGridViewQBEntryMatched.Columns)
            {
                Properties.Settings.Default.DlgAddMultipleMatchedGrid.Add(dgvColumn.Name.ToString(), dgvColumn.Width);
            }

            Properties.Settings.Default.DlgAddMultipleUnmatchedGrid.Clear();
            foreach (DataGridViewColumn dgvColumn in m_DataGridViewQBEntryUnmatched.Columns)
            {
                Properties.Settings.Default.DlgAddMultipleUnmatchedGrid.Add(dgvColumn.Name.ToString(), dgvColumn.Width);
            }

            Properties.Settings.Default.DlgAddMultipleDialogSize = this.Size;
            // When hosted in a form the form's location is stored, since that is what positions
            // the dialog; otherwise the control's own location.
            Properties.Settings.Default.DlgAddMultipleDialogPosition = ParentForm == null ? this.Location : ParentForm.Location;
			Properties.Settings.Default.DlgAddMultipleSplitterDistance = m_MainSplitContainer.SplitterDistance;

            // Current Column used for sorting
            DataGridViewColumn dgvSortedColumn = 
                m_DataGridViewQBEntryMatched.GetCurrentSortColumn();
            // A grid that is not sorted stores the Status column name as its sort column, so that
            // column is the one saved when no sort is active.
            if (dgvSortedColumn != null)
            {
                Properties.Settings.Default.DlgAddMultipleMatchedGridSortedColumn
                    = dgvSortedColumn.Name;
            }
            
            else
            {
                Properties.Settings.Default.DlgAddMultipleMatchedGridSortedColumn = UIData.strAddMultipleColumnNameMatchedStatus;
            }

            dgvSortedColumn = m_DataGridViewQBEntryUnmatched.GetCurrentSortColumn();
            if (dgvSortedColumn != null)
            {
                Properties.Settings.Default.DlgAddMultipleUnmatchedGridSortedColumn =
                    dgvSortedColumn.Name;
            }
            else
            {
                Properties.Settings.Default.DlgAddMultipleUnmatchedGridSortedColumn = UIData.strAddMultipleColumnNameUnmatchedStatus;
            }

            Properties.Settings.Default.DlgAddMultipleMatchedGridColumnSortOrder =
                m_DataGridViewQBEntryMatched.GetCurrentSortDirection();
            Properties.Settings.Default.DlgAddMultipleUnmatchedGridColumnSortOrder =
                m_DataGridViewQBEntryUnmatched.GetCurrentSortDirection();

            // Without Save the values would last only for the current session.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Opens help through the host application's command proxy, passing the topic "AddMultiple"
        /// as the single parameter.
        /// </summary>
        private void UICtrl_AddMultiple_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string[] strHelpParams = new string[1];
            strHelpParams[0] = "AddMultiple";
            ProxyQBOLB.ExecuteQBCommand("OpenHelp", ref strHelpParams);
        }


        #region comboBox methods
        /// <summary>
        /// Rebinds the payee combo box column of the unmatched grid to the given name source.
        /// </summary>
        private void DoRefreshDataBindingForQBNames(System.Windows.Forms.BindingSource ds)
        {
            RefreshComboBoxDataBinding(ds, UIData.strAddMultipleColumnNameUnmatchedPayee);
        }

        /// <summary>
        /// Binds the combo box cells of one unmatched-grid column to a DataView, showing the column
        /// chosen by GetDataSourceColumnLongName.
        /// </summary>
        private void RefreshComboBoxDataBinding(BindingSource ds, String strColumn)
        {
            try
            {
                // A null binding source or a source without data is skipped silently; a DataSource
                // that is not a DataView throws on the cast and is caught and shown.
                if (ds != null && ds.DataSource != null)
                {
                    // initialize the data source for a grid view 
                    // combo box cell that is on a specific column
					string lsDIsplayMemeber = PelbeTec.OLBUIUtility.GetDataSourceColumnLongName();
                    PelbeTec.OLBUIUtility.InitializeGridComboBox(
                        m_DataGridViewQBEntryUnmatched, (DataView)ds.DataSource,
                        strColumn, lsDIsplayMemeber);
                }
            }
            catch (Exception exc) { MessageBox.Show(exc.ToString()); }
        }
        #endregion

        #region check dirty
        // IsFormDirty() 
        // Check if the form is in a dirty state by checking 
        //      Y rows in the unmatched grid if any column has changed
        //
        private bool IsFormDirty()
        {
            // Any exception is shown in a message box and the form is treated as clean, so cancel
            // then closes without a prompt.
            try
            {
                // check each row
                if (m_DataGridViewQBEntryUnmatched.Rows != null
                    && m_DataGridViewQBEntryUnmatched.Rows.Count > 0)
                {
                    // Stops at the first dirty row; for example, with rows 0 to 4 and only row 2
                    // edited, rows 3 and 4 are never checked.
                    for (int i = 0; i < m_DataGridViewQBEntryUnmatched.Rows.Count; i++)
                    {
                        if (IsRowDirty(i))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc) { MessageBox.Show(exc.ToString()); }

            return false;
        }

        // IsRowDirty() 
        // Check if the current row is in a dirty state by checking 
        //      if any column has changed
        //
        private bool IsRowDirty(int nRowIndex)
        {
            // Exceptions here, such as a row whose transaction ID is missing from the snapshot,
            // are shown and the row counts as clean.
            try
            {
                // get row item
                DataGridViewRow dvRow = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex];

                String strCurrentItem = "";
                String strOriginalItem = "";

                // get original values stored
                String strDownloadedTxnID = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value.ToString();
                // The snapshot entry built by CloneUnmatchedData: index 0 payee, 1 account, 2
                // class.
                String[] strValue = m_MapUnmatchedOriginalData[strDownloadedTxnID] as String[];
                
                // get currnet payee
                strOriginalItem = strValue[0];
                // A null cell is written back as an empty string so it compares equal to a
                // snapshot value taken from a null cell; this method therefore also changes cell
                // values.
                if (dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedPayee].Value == null)
                {
                    dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedPayee].Value = "";
                }

                strCurrentItem = dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedPayee].Value.ToString();

                if (!strOriginalItem.Equals(strCurrentItem))
                {
                    return true;
                }

                // get current account
                strOriginalItem = strValue[1];
                if (dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].Value == null)
                {
                    dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].Value = "";
                }

                strCurrentItem = dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].Value.ToString();
                if (!strOriginalItem.Equals(strCurrentItem))
                {
                    return true;
                }

                // Class only counts toward dirtiness when classes are in use; a changed class cell
                // is ignored otherwise.
                if ( m_UICtrl.UseClasses() )
                {
					// get current class 
					strOriginalItem = strValue[2];
					if (dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedClass].Value == null)
					{
						dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedClass].Value = "";
					}

					strCurrentItem = dvRow.Cells[UIData.strAddMultipleColumnNameUnmatchedClass].Value.ToString();
					if (!strOriginalItem.Equals(strCurrentItem))
					{
						return true;
					}
				}
                
            }
            catch (Exception exc) { MessageBox.Show(exc.ToString()); }

            return false;
        }

        /// <summary>
        /// Takes the baseline IsRowDirty compares against; it must run after the unmatched grid is
        /// filled and before any dirtiness check, and each call replaces the previous snapshot.
        /// </summary>
        private void CloneUnmatchedData()
        {
            try {
                if (m_DataGridViewQBEntryUnmatched.Rows != null) {
                    int count = m_DataGridViewQBEntryUnmatched.Rows.Count;
                    m_MapUnmatchedOriginalData = new Hashtable();

                    for (int i = 0; i < count; i++) {
                        string[] strValue = new string[3];

                        // A null Value here is stored as an empty string, as IsRowDirty compares
                        // it.
                        strValue[0] = Convert.ToString(m_DataGridViewQBEntryUnmatched.Rows[i].Cells[UIData.strAddMultipleColumnNameUnmatchedPayee].Value);
                        strValue[1] = Convert.ToString(m_DataGridViewQBEntryUnmatched.Rows[i].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].Value);
                        strValue[2] = Convert.ToString(m_DataGridViewQBEntryUnmatched.Rows[i].Cells[UIData.strAddMultipleColumnNameUnmatchedClass].Value);

                        // The key is the downloaded transaction ID, so the snapshot still matches
                        // a row after the grid is sorted; a null ID cell throws here.
                        string strDownloadedTxnID = m_DataGridViewQBEntryUnmatched.Rows[i].Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value.ToString();

                        // A duplicate transaction ID makes Add throw; the exception is caught and
                        // shown, leaving the map holding only the rows before it.
                        m_MapUnmatchedOriginalData.Add(strDownloadedTxnID, strValue);
                    }
                }
            }
            catch (Exception exc) {
                MessageBox.Show(exc.ToString());
            }
        }
        #endregion

        #region handle auto select row or unselect row
        #region unselect row
        /// <summary>
        /// Unchecks the Add cell of one row and then refreshes the Select All checkboxes; a
        /// negative index, such as a header row, is ignored.
        /// </summary>
        private void DoUnSelectRow(int nRowIndex)
        {
            try {
                if (nRowIndex > -1) {
                    // The flag is raised around the write so code that checks m_bInternalUpdate
                    // sees this as a programmatic change rather than a user edit.
                    m_bInternalUpdate = true;

                    m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd].Value = bool.FalseString;

                    m_bInternalUpdate = false;

                    UpdateSelectAllRenamedOrUnmatchedCheckBox();
                }
            } catch (Exception exc) { MessageBox.Show(exc.ToString()); }
        }
        #endregion

        #region auto select row
        // This method selects a row "Y" that user has changed once
        private void HandleOneTimeAutoSelectRow(int nRowIndex)
        {
            try
            {
                // Invalid indexes are ignored, so header or out-of-range rows never get selected.
                if(!IsValidUnmatchedGridRowIndex(nRowIndex))
                {
                    return;
                }

                // The marker makes auto-selection happen at most once per row: if the user later
                // unchecks the row and edits it again, it is not re-checked. A null marker cell
                // throws and is caught below.
                if (m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[
                    UIData.strAddMultipleColumnNameRowAutoSelected].Value.ToString().Equals(UIData.strYes))
                {
                    // has been auto selected once, then return
                    return;
                }

                // Only rows that now differ from their snapshot are selected; for example,
                // changing row 3's payee checks row 3, while re-selecting the same payee does
                // nothing.
                if(IsRowDirty(nRowIndex))
                {
                    m_bInternalUpdate = true;

                    // check the row for adding transactions later
                    m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd].Value = bool.TrueString;

                    // mark the row as "auto selected" to avoid multiple "auto selection"
                    m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[
                        UIData.strAddMultipleColumnNameRowAutoSelected].Value = UIData.strYes;

                    m_bInternalUpdate = false;

                    UpdateSelectAllRenamedOrUnmatchedCheckBox();
                }
            }
            catch (Exception exc) { MessageBox.Show(exc.ToString()); }
        }
        #endregion

        /// <summary>
        /// Each Select All checkbox, one for unmatched and one for renamed rows, is set checked
        /// exactly when every row of that status type is checked.
        /// </summary>
        private void UpdateSelectAllRenamedOrUnmatchedCheckBox()
        {
            // update "Select All" checkbox if all columns are checked
            m_bInternalUpdate = true;

            if(IsUnmatchedGridAllRowsChecked(UIData.strStatusTypeUnmatched))
            {
                SetSelectAllCheckBoxCheckState(UIData.strStatusTypeUnmatched, true);
            }
            else
            {
                SetSelectAllCheckBoxCheckState(UIData.strStatusTypeUnmatched, false);
            }

            if (IsUnmatchedGridAllRowsChecked(UIData.strStatusTypeRenamed))
            {
                SetSelectAllCheckBoxCheckState(UIData.strStatusTypeRenamed, true);
            }
            else
            {
                SetSelectAllCheckBoxCheckState(UIData.strStatusTypeRenamed, false);
            }

            m_bInternalUpdate = false;
        }
        #endregion
        #region tab key support

        #region DataGridViewQBEntryUnmatched
        private void DataGridViewQBEntryUnmatched_Leave(object sender, EventArgs e)
        {
            // Forgetting the stored cell on leave means tabbing starts fresh when the grid is
            // entered again.
            m_CurrentUnmatchedGridCellForTabbing = null;
        }
        #endregion

        #region DataGridViewQBEntryMatched
        private void DataGridViewQBEntryMatched_Leave(object sender, EventArgs e)
        {
            m_CurrentMatchedGridCellForTabbing = null;
        }

        private void DataGridViewQBEntryMatched_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report an index of -1, so only clicks on real cells are remembered for
            // tabbing.
            if(e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                m_CurrentMatchedGridCellForTabbing = m_DataGridViewQBEntryMatched.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void DataGridViewQBEntryMatched_Sorted(object sender, EventArgs e)
        {
            // set the first cell as current cell when the grid is sorted
            if (m_DataGridViewQBEntryMatched.Rows != null
                && m_DataGridViewQBEntryMatched.Rows.Count > 0)
            {
                // After sorting, the current cell is moved to the first cell of the first row so
                // keyboard navigation restarts from the top.
                m_DataGridViewQBEntryMatched.CurrentCell = m_DataGridViewQBEntryMatched.Rows[0].Cells[0];
            }
        }
        #endregion

        #region DataGridViewQBEntryUnmatched Sorting
        /// <summary>
        /// Must be paired with the Sorted handler below, which clears the flag; if sorting never
        /// completes the flag stays raised.
        /// </summary>
        private void DataGridViewQBEntryUnmatched_SortStarted()
        {
            // do not popup the account selection form while sorting is taking place
            m_bInternalUpdate = true;
        }

        private void DataGridViewQBEntryUnmatched_Sorted(object sender, EventArgs e)
        {
            // enable popup of account selection form when changing cell status
            // after sorting is completed
            m_bInternalUpdate = false;
        }
        #endregion
        #endregion

        #region grid view key down handling
        /// <summary>
        /// Each of these key handlers, for the select-all checkboxes and both grids, routes the key
        /// to HandleEnterPressed so Enter behaves the same everywhere.
        /// </summary>
        private void m_CtrlCheckBoxRenamed_KeyDown(object sender, KeyEventArgs e)
        {
            HandleEnterPressed(e);
        }

        private void m_CtrlCheckBoxUnmatched_KeyDown(object sender, KeyEventArgs e)
        {
            HandleEnterPressed(e);
        }

        private void m_DataGridViewQBEntryUnmatched_KeyDown(object sender, KeyEventArgs e)
        {
            HandleEnterPressed(e);
        }

        private void m_CtrlCheckBoxMatched_KeyDown(object sender, KeyEventArgs e)
        {
            HandleEnterPressed(e);
        }

        private void m_DataGridViewQBEntryMatched_KeyDown(object sender, KeyEventArgs e)
        {
            HandleEnterPressed(e);
        }
        #endregion
        #region cell enter handling
        private void m_DataGridViewQBEntryUnmatched_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // tab key does not raise the click event of checkbox
            // therefore NEW_button click event is called for workaround
            // NEW_button click event is ignored when add dialog form is opened and cells are tabbed through
            if (m_bAddNewInProgress && e.ColumnIndex == 0) // tab row checkbox
            {
                m_bCheckBoxClickedWhenAddNewInProgress = true;
                m_nRowIndexForCheckBoxClickedWhenAddNewInProgress = e.RowIndex;
            }
        }
        #endregion
        #region clean up method
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
