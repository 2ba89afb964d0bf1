/*
 * Adds custom keyboard handling to this control by intercepting its window messages: Tab, Enter
 * and Escape key-downs, Alt-letter accelerators, and copy/cut/paste menu commands. For Tab,
 * GetNextActiveControl works out the target from what has focus. It either steps through cells of
 * the unmatched grid, steps row by row through the matched grid, or walks the ordered control list
 * m_CtrlLists. MoveToNextControl then focuses that control and, for a grid, moves its current
 * cell. The two fields m_CurrentUnmatchedGridCellForTabbing and m_CurrentMatchedGridCellForTabbing
 * carry the chosen cell between these steps; null means the grid is being left, or should be
 * entered at its first cell.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OBLCommonObjsLibrary;
using OBLCommonUIObjsLibrary;
using PelbeTec;
 

namespace OLB_Workflow

{
	public partial class UICtrl_AddMultiple : UserControl
    {
        /// <summary>
        /// Each message is still handed to base.WndProc after the custom handler runs, so these
        /// handlers add behaviour and do not swallow the keys.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case (int)MSG.WM_KEYDOWN:
                    HandleQBKeyDownMessage(ref msg);
                    break;
                case (int)MSG.WM_SYSKEYDOWN:
                    HandleQBAcceleratorKey(ref msg);
                    break;
                case (int)MSG.WM_COMMAND:
                    HandleQBDoMenuCommandMessage(ref msg);
                    break;
            }
            base.WndProc(ref msg);
        }

        private void HandleQBKeyDownMessage(ref Message msg)
        {
            // The key-down handler reads WParam as the key and compares LParam with single key
            // codes to tell which key came with it, not with the usual repeat-count and flag bits.
            int nKeyPress = (int)msg.WParam; //gets the virtual key code of the key pressed

            switch (nKeyPress)
            {
                case (int)KEYDATA.VK_TAB:
                    {
                        // Tab is ignored entirely while a new entry is being added.
                        if (!m_bAddNewInProgress)
                        {
                            bool bForward = true;
                            if ((int)KEYDATA.VK_SHIFT == (int)msg.LParam)
                            {
                                bForward = false; // If the param is shift key, means, tab shift
                            }
                            bool bEnterWasPressed = false;
                            if (_VK_RETURN == (int)msg.LParam)
                            {
                                bEnterWasPressed = true; // If the param is Enter key, means tabbing was attempted via Enter key;
                            }
                            else if (_VK_NONCONVERT == (int)msg.LParam)
                            {
                                bEnterWasPressed = true; // If the param is NONCONVERT key(from Japanese KBD), means tabbing was via Enter key pressed
                                bForward = false;
                            }
                            // The array order must match the delegate's parameters, direction
                            // first and then the Enter flag.
                            object[] oArrayParam = new object[] { bForward, bEnterWasPressed };
                            // BeginInvoke queues the focus move to run after this message has been
                            // processed, so focus is not changed from inside WndProc.
                            BeginInvoke(m_FuncDoMoveToNextControl, oArrayParam);
                        }
                        break;
                    }
                // Enter with the control key code in LParam goes to the Ctrl+Enter handler; any
                // other Enter goes to the plain Enter handler.
                case (int)KEYDATA.VK_RETURN:
                    {
                        // For handling Copy/Paste Ctrl+Enter key combinations.
                        if (_VK_CONTROL == (int)msg.LParam)
                            DoHandleCTRLEnterKey();
                        else
                            DoHandleEnterKey();

                        break;
                    }
                case (int)KEYDATA.VK_ESCAPE:
                    {
                        // Escape cancels immediately, whatever has focus.
                        OnCancel();
                        break;
                    }
            }
        }

        /// <summary>
        /// WM_SYSKEYDOWN is sent for Alt combinations. Here Alt+A, Alt+M, Alt+R and Alt+U trigger
        /// the add button and the three select-all check boxes, and other letters do nothing.
        /// </summary>
        private void HandleQBAcceleratorKey(ref Message msg)
        {
            int nKeyPress = (int)msg.WParam; //gets the virtual key code of the key pressed

            switch (nKeyPress)
            {
                // AddSelected
                case (int)KEYDATA.VK_A:
                    {
                        DoHandleAddSelectedBtn();
                        break;
                    }
                // SelectAllMatched
                case (int)KEYDATA.VK_M:
                    {
                        DoHandleSelectAllMatchedCheckBox();
                        break;
                    }
                // SelectAllRenamed
                case (int)KEYDATA.VK_R:
                    {
                        DoHandleSelectAllRenamedCheckBox();
                        break;
                    }
                // SelectAllUnmatched
                case (int)KEYDATA.VK_U:
                    {
                        DoHandleSelectAllUnmatchedCheckBox();
                        break;
                    }
            }
        }

        /// <summary>
        /// For WM_COMMAND the WParam is treated as a menu command id. Copy, cut and paste are
        /// forwarded as WM_COPY, WM_CUT and WM_PASTE to the innermost focused control, so that
        /// control's own clipboard handling does the work. With nothing focused the command is
        /// dropped.
        /// </summary>
        private void HandleQBDoMenuCommandMessage(ref Message msg)
        {
            int nKeyPress = (int)msg.WParam; //gets the command id from the Wparam
            Control ctrl;
            switch (nKeyPress)
            {
                case (int)IDPROPERTYACTION.ID_COPY:
                    ctrl = GetCurrentControlInFocus();
                    if (ctrl != null)
                    {
                        SendMessage(ctrl.Handle, WM_COPY, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                case (int)IDPROPERTYACTION.ID_CUT:
                    ctrl = GetCurrentControlInFocus();
                    if (ctrl != null)
                    {
                        SendMessage(ctrl.Handle, WM_CUT, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                case (int)IDPROPERTYACTION.ID_PASTE:
                    ctrl = GetCurrentControlInFocus();
                    if (ctrl != null)
                    {
                        SendMessage(ctrl.Handle, WM_PASTE, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
            }
        }
        /// <summary>
        /// Applies the target chosen by GetNextActiveControl. After focusing it, a grid also gets
        /// its current cell set from the stored tabbing cell, defaulting to row 0, column 0 when
        /// none is stored. An empty grid only receives focus. Errors are shown in a message box and
        /// not rethrown.
        /// </summary>
        private void MoveToNextControl(bool bForward, bool bEnterWasPressed)
        {
            try
            {
                Control ctrl = GetNextActiveControl(bForward, bEnterWasPressed);
                if (ctrl != null)
                {
                    ctrl.Select();
                    ctrl.Focus();
                    // Equals here is reference identity on the grid controls, so only these exact
                    // grid instances take the cell-positioning path.
                    if (ctrl.Equals(m_DataGridViewQBEntryUnmatched))
                    {
                        if ((null != m_DataGridViewQBEntryUnmatched.Rows) && (m_DataGridViewQBEntryUnmatched.Rows.Count > 0))
                        {
                            if (null == m_CurrentUnmatchedGridCellForTabbing) // If no Cell is set, set the first cell
                            {
                                m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[0].Cells[0];
                            }

                            m_DataGridViewQBEntryUnmatched.CurrentCell = m_CurrentUnmatchedGridCellForTabbing; // this will fire 'selection changed'

                            if (null != m_DataGridViewQBEntryUnmatched.EditingControl) // This is important mainly for Drop down cells.
                                m_DataGridViewQBEntryUnmatched.EditingControl.Focus(); // otherwise, confusion
                        }
                    }
                    else if (ctrl.Equals(m_DataGridViewQBEntryMatched))
                    {
                        if ((null != m_DataGridViewQBEntryMatched.Rows) && (m_DataGridViewQBEntryMatched.Rows.Count > 0))
                        {
                            if (null == m_CurrentMatchedGridCellForTabbing) // If no Cell is set, set the first cell
                            {
                                m_CurrentMatchedGridCellForTabbing = m_DataGridViewQBEntryMatched.Rows[0].Cells[0];
                            }
                            // Unlike the unmatched grid, the matched grid's editing control is not
                            // refocused after moving the current cell.
                            m_DataGridViewQBEntryMatched.CurrentCell = m_CurrentMatchedGridCellForTabbing; // this will fire 'selection changed'
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Chooses one of three navigation strategies from the focused control. Focus on the
        /// unmatched grid or on a cell editing control means cell-by-cell tabbing inside the
        /// unmatched grid. Focus on the matched grid means row-by-row tabbing. Anything else walks
        /// the ordered control list. Returns null only if the fallback also yields nothing or an
        /// exception is caught and shown.
        /// </summary>
        private Control GetNextActiveControl(bool bForward, bool bEnterWasPressed)
        {
            Control ctrlNext = null;
            try
            {
                Control ctrlCurrent = GetCurrentControlInFocus();
                bool bDoTabbingInTheGrid = false;
                if (null != ctrlCurrent)
                {
                    if (ctrlCurrent.Equals(m_DataGridViewQBEntryUnmatched))
                    {
                        // The grid's current cell is captured as the starting point that
                        // SetNextEditableUnmatchedGridCell and its Enter variant move from.
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.CurrentCell;
                        bDoTabbingInTheGrid = true;
                    }
                    else
                    {
                        // Any cell editing control is treated as belonging to the unmatched grid,
                        // and that grid's current cell becomes the starting point.
                        if (OLBUIUtility.IsEditingControl(ctrlCurrent))
                        {
                            bDoTabbingInTheGrid = true;
                            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.CurrentCell;
                        }
                    }

                    if (bDoTabbingInTheGrid)
                    {
                        HandleTabbingInUnmatchedGrid(bForward, bEnterWasPressed, ref ctrlNext);
                    }
                    else if (ctrlCurrent.Equals(m_DataGridViewQBEntryMatched))
                    {
                        HandleTabbingInMatchedGrid(bForward, ref ctrlNext);
                    }
                    else
                    {
                        HandleTabbing(bForward, ref ctrlNext, ref ctrlCurrent);
                    }
                }
                // With no focused control, or when a handler produced nothing, focus goes to the
                // control that m_CtrlLists gives after m_CtrlCheckBoxRenamed.
                if (null == ctrlNext)
                {
                    ctrlNext = GetFirstFormCtrlEnabledAndVisible(m_CtrlCheckBoxRenamed);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return ctrlNext;
        }

        /// <summary>
        /// Walks m_CtrlLists forward or backward from ctrlCurrent, skipping controls that are
        /// hidden, disabled or empty grids. The walk is bounded by m_MaxControlsInList steps so it
        /// stops even if no control qualifies. In that case ctrl holds the last candidate examined,
        /// ready or not. ctrlCurrent is passed by ref and is advanced in the caller too.
        /// </summary>
        private void HandleTabbing(bool bForward, ref Control ctrl, ref Control ctrlCurrent)
        {
            if (bForward)
            {
                for (int i = 0; i < m_MaxControlsInList; ++i)
                {
                    ctrl = m_CtrlLists.GetNext(ctrlCurrent);

                    // A null from the list does not advance ctrlCurrent, so the following
                    // iterations query the list again from the same control.
                    if (null != ctrl)
                    {
                        bool bFound = IsControlReadyForTabStop(ctrl);
                        if (bFound)
                            break;
                        else
                            ctrlCurrent = ctrl;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_MaxControlsInList; ++i)
                {
                    ctrl = m_CtrlLists.GetPrevious(ctrlCurrent);

                    if (null != ctrl)
                    {
                        bool bFound = IsControlReadyForTabStop(ctrl);
                        if (bFound)
                            break;
                        else
                            ctrlCurrent = ctrl;
                    }
                }
            }
        }

        /// <summary>
        /// A control qualifies as a tab stop only when it is both visible and enabled. Either grid
        /// additionally needs at least one row. For example, an enabled, visible matched grid with
        /// zero rows is skipped.
        /// </summary>
        private bool IsControlReadyForTabStop(Control ctrl)
        {
            bool bRetVal = false;

            if (ctrl.Visible && ctrl.Enabled)
            {
                if (ctrl.Equals(m_DataGridViewQBEntryMatched))
                {
                    if ((null != m_DataGridViewQBEntryMatched.Rows) && (m_DataGridViewQBEntryMatched.Rows.Count > 0))
                        bRetVal = true;
                }
                else if (ctrl.Equals(m_DataGridViewQBEntryUnmatched))
                {
                    if ((null != m_DataGridViewQBEntryUnmatched.Rows) && (m_DataGridViewQBEntryUnmatched.Rows.Count > 0))
                        bRetVal = true;
                }
                else
                {
                    bRetVal = true;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// ActiveControl can be a container that is not focused itself, such as a grid whose
        /// editing control has focus. In that case its descendants are searched for the control
        /// that actually holds focus. Returns null when nothing in the tree is focused.
        /// </summary>
        private Control GetCurrentControlInFocus()
        {
            Control ctrl = ActiveControl;
            if (null != ctrl)
            {
                if (ctrl.Focused)
                    return ctrl;
                else
                    return GetCurrentControlInFocus(ctrl);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The search covers the whole tree: all direct children are checked first, then each
        /// child's subtree is searched in Controls order, and the first focused control found wins.
        /// </summary>
        public Control GetCurrentControlInFocus(Control parentControl)
        {
            Control returnCtrl = null;

            foreach(Control control in parentControl.Controls)
            {
                if(control.Focused)
                {
                    returnCtrl = control;
                    break;
                }
            }

            if (null == returnCtrl)
            {
                foreach (Control control in parentControl.Controls)
                {
                    Control ctrl = GetCurrentControlInFocus(control);
                    if (null != ctrl)
                    {
                        returnCtrl = ctrl;
                        break;
                    }
                }
            }
            return returnCtrl;
        }
        /// <summary>
        /// Column names are compared with string.Equals, which is ordinal and case-sensitive, so
        /// they must match the grid column Name values exactly.
        /// </summary>
        private bool IsGridUnmatchedColumnPaymentOrDeposit(string strColumnName)
        {
            if(strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedDeposit) ||
                strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedPayment))
                return true;
            return false;
        }

        /// <summary>
        /// These five columns are the ones Tab skips over: forward Tab from any of them lands on
        /// Payee, and backward Tab lands on Add.
        /// </summary>
        private bool IsGridUnmatchedColumnBetweenAddAndPayee(string strColumnName)
        {
            if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedStatus) ||
                strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedType) ||
                strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedDate) ||
                strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedNumber) ||
                strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedDownloadedName))
                return true;
            return false;
        }

        /// <summary>
        /// The middle column of the group depends on the classes setting: Class when classes are
        /// used, Account otherwise. Both branches always include Deposit and Payment.
        /// </summary>
        private bool IsGridUnmatchedColumnClassPaymentOrDeposit(string strColumnName)
        {
            if (m_UICtrl.UseClasses())
            {
                if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedDeposit) ||
                   strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedClass) ||
                   strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedPayment))
                    return true;
            }
            else
            {
                if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedDeposit) ||
                   strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedAccount) ||
                   strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedPayment))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The single-column checks below are used by the Enter-as-Tab navigation to pick the next
        /// cell one column at a time.
        /// </summary>
        private bool IsGridUnmatchedColumnAdd(string strColumnName)
        {
            if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedAdd))
                return true;
            return false;
        }

        private bool IsGridUnmatchedColumnPayee(string strColumnName)
        {
            if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedPayee))
                return true;
            return false;
        }

        private bool IsGridUnmatchedColumnAccount(string strColumnName)
        {
            if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedAccount))
                return true;
            return false;
        }

        private bool IsGridUnmatchedColumnClass(string strColumnName)
        {
            if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedClass))
                return true;
            return false;
        }
        /// <summary>
        /// Handles Tab inside the unmatched grid by updating the stored target cell. It returns
        /// true to stay in the grid and false to leave it. Forward: the skipped columns jump to
        /// Payee, and Payment or Deposit jumps to the next row's Add, or leaves from the last row.
        /// Backward: the skipped columns jump to Add, and Payment or Deposit jumps to Class or
        /// Account. Add on row 0 leaves the grid. In any other case the stored cell is not changed
        /// and true is returned.
        /// </summary>
        private bool SetNextEditableUnmatchedGridCell(bool bForward, Control ctrl)
        {
            bool bRetVal = true;

            try
            {
                // With no stored starting cell there is nothing to move from, so the caller leaves
                // the grid.
                if (null == m_CurrentUnmatchedGridCellForTabbing)
                {
                    bRetVal = false;
                    return bRetVal;
                };
                // The column name comes from the grid's Columns collection, indexed by the stored
                // cell's column index.
                string strColumnName = m_DataGridViewQBEntryUnmatched.Columns[m_CurrentUnmatchedGridCellForTabbing.ColumnIndex].Name;
                int nRowIndex = m_CurrentUnmatchedGridCellForTabbing.RowIndex;
                int nColumnIndex = m_CurrentUnmatchedGridCellForTabbing.ColumnIndex;
                
                if (bForward)
                {
                    if (IsGridUnmatchedColumnBetweenAddAndPayee(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedPayee];
                    }
                    else if(IsGridUnmatchedColumnPaymentOrDeposit(strColumnName))
                    {
                        bRetVal = MoveFocusToTheNextRowInUnmatchedGrid(nRowIndex);
                    }
                }
                else
                {
                    if (IsGridUnmatchedColumnBetweenAddAndPayee(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd];
                    }
                    else if (IsGridUnmatchedColumnPaymentOrDeposit(strColumnName))
                    {
                        if (m_UICtrl.UseClasses())
                        {
                            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedClass];
                        }
                        else
                        {
                            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount];

                        }
                    }
                    else if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedAdd) && 0 == nRowIndex)
                    {
                        bRetVal = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is shown and reported as not moved, so the caller moves focus out
                // of the grid.
                MessageBox.Show(e.ToString());
                bRetVal = false;
            }
            return bRetVal;
        }
        /// <summary>
        /// Handles Enter used as Tab inside the unmatched grid, one editable column at a time.
        /// Forward order is Add, Payee, Account, Class when classes are used, then the next row's
        /// Add. For example, Enter on row 2 Payee goes to row 2 Account. Then, with classes off,
        /// Enter on Account goes to row 3 Add, or leaves the grid if row 2 is the last row.
        /// Backward runs the same order in reverse, and Add goes to the previous row's Class or
        /// Account.
        /// </summary>
        private bool SetNextEditableUnmatchedGridCellForEnterAsTab(bool bForward, Control ctrl)
        {
            bool bRetVal = true;

            try
            {
                if (null == m_CurrentUnmatchedGridCellForTabbing)
                {
                    bRetVal = false;
                    return bRetVal;
                };
                string strColumnName = m_DataGridViewQBEntryUnmatched.Columns[m_CurrentUnmatchedGridCellForTabbing.ColumnIndex].Name;
                int nRowIndex = m_CurrentUnmatchedGridCellForTabbing.RowIndex;
                int nColumnIndex = m_CurrentUnmatchedGridCellForTabbing.ColumnIndex;

                if (bForward)
                {
                    // strColumnName still holds the original column after this move to Payee, so
                    // the else-if chain below finds no match for Add and the Payee target stays.
                    if (IsGridUnmatchedColumnAdd(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedPayee];
                    }
                    if (IsGridUnmatchedColumnBetweenAddAndPayee(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedPayee];
                    }
                    else if (IsGridUnmatchedColumnPayee(strColumnName))
                    {
                        bRetVal = MoveFocusToTheAccountColumnInUnmatchedGrid(nRowIndex);
                    }
                    else if (IsGridUnmatchedColumnAccount(strColumnName))
                    {
                        if (m_UICtrl.UseClasses())
                        {
                            bRetVal = MoveFocusToTheClassColumnInUnmatchedGrid(nRowIndex);
                        }
                        else
                        {
                            bRetVal = MoveFocusToTheNextRowInUnmatchedGrid(nRowIndex);
                        }
                    }
                    else if (IsGridUnmatchedColumnClassPaymentOrDeposit(strColumnName))
                    {
                         bRetVal = MoveFocusToTheNextRowInUnmatchedGrid(nRowIndex);
                    }
                }
                else
                {
                    // Backward Enter from Add goes to the previous row's Class or Account, or
                    // returns false on row 0 so focus leaves the grid.
                    if (IsGridUnmatchedColumnAdd(strColumnName))
                    {
                        bRetVal = MoveFocusToThePreviousRowInUnmatchedGrid(nRowIndex);
                    }
                    // This chain is independent of the Add check above. Payee steps back to Add,
                    // Account to Payee, Class to Account, and Payment or Deposit to Class or
                    // Account.
                    if (IsGridUnmatchedColumnBetweenAddAndPayee(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd];
                    }
                    else if (IsGridUnmatchedColumnPaymentOrDeposit(strColumnName))
                    {
                        if (m_UICtrl.UseClasses())
                        {
                            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedClass];
                        }
                        else
                        {
                            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount];
                        }
                    }
                    else if (IsGridUnmatchedColumnPayee(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd];
                    }
                    else if (IsGridUnmatchedColumnAccount(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedPayee];
                    }
                    else if (IsGridUnmatchedColumnClass(strColumnName))
                    {
                        m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount];
                    }
                    else if (strColumnName.Equals(UIData.strAddMultipleColumnNameUnmatchedAdd) && 0 == nRowIndex)
                    {
                        bRetVal = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the Tab version, an exception here does not clear bRetVal, so it keeps
                // whatever value it had when the exception occurred.
                MessageBox.Show(e.ToString());
            }
            return bRetVal;
        }
        /// <summary>
        /// The matched grid is traversed only row by row on its Add column. Tab moves to the next
        /// or previous row's Add cell, and false means the grid is left.
        /// m_CurrentMatchedGridCellForTabbing must already be set, which HandleTabbingInMatchedGrid
        /// does.
        /// </summary>
        private bool SetNextEditableMatchedGridCell(bool bForward, Control ctrl)
        {
            bool bRetVal = true;
            string strColumnName = m_DataGridViewQBEntryMatched.Columns[m_CurrentMatchedGridCellForTabbing.ColumnIndex].Name;
            int nRowIndex = m_CurrentMatchedGridCellForTabbing.RowIndex;
            int nColumnIndex = m_CurrentMatchedGridCellForTabbing.ColumnIndex;

            if (bForward)
            {
                bRetVal = MoveFocusToTheNextRowInMatchedGrid(nRowIndex);
            }
            else
            {
                bRetVal = MoveFocusToThePreviousRowInMatchedGrid(nRowIndex);
            }
            return bRetVal;
        }
        /// <summary>
        /// Row 0 clears the stored cell and leaves the grid. From the Add column the target moves
        /// up one row; from any other column it moves to the same row's Add. For example, row 3 Add
        /// goes to row 2 Add, while row 3 in another column goes to row 3 Add.
        /// </summary>
        private bool MoveFocusToThePreviousRowInMatchedGrid(int nRowIndex)
        {
            if(0 == nRowIndex)
            {
                m_CurrentMatchedGridCellForTabbing = null;
                return false;
            }
            if (m_CurrentMatchedGridCellForTabbing.Equals(m_DataGridViewQBEntryMatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameMatchedAdd]))
                --nRowIndex;
            m_CurrentMatchedGridCellForTabbing = m_DataGridViewQBEntryMatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameMatchedAdd];
            return true;
        }
        /// <summary>
        /// On the last row the stored cell is cleared and the grid is left; otherwise the target is
        /// the next row's Add. For example, with 5 rows, row 4 leaves and row 2 goes to row 3 Add.
        /// </summary>
        private bool MoveFocusToTheNextRowInMatchedGrid(int nRowIndex)
        {
            if ((m_DataGridViewQBEntryMatched.Rows.Count - 1) == nRowIndex)
            {
                m_CurrentMatchedGridCellForTabbing = null;
                return false;
            }
            m_CurrentMatchedGridCellForTabbing = m_DataGridViewQBEntryMatched.Rows[++nRowIndex].Cells[UIData.strAddMultipleColumnNameMatchedAdd];
            return true;

        }
        /// <summary>
        /// Same last-row rule as the matched grid, applied to the unmatched grid's Add column.
        /// </summary>
        private bool MoveFocusToTheNextRowInUnmatchedGrid(int nRowIndex)
        {
            if ((m_DataGridViewQBEntryUnmatched.Rows.Count-1) == nRowIndex)
            {
                m_CurrentUnmatchedGridCellForTabbing = null;
                return false;
            }
            // While a new entry is being added, the stored cell is not advanced, but true is still
            // returned, so focus stays on the current cell.
            if (!m_bAddNewInProgress)
                m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[++nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd];
            return true;
        }
        /// <summary>
        /// Row 0 clears the stored cell and leaves the grid. From Add the target moves up a row;
        /// otherwise it stays on the same row. The target column is Class when classes are used,
        /// Account otherwise. For example, row 2 Add goes to row 1 Class.
        /// </summary>
        private bool MoveFocusToThePreviousRowInUnmatchedGrid(int nRowIndex)
        {
            if (0==nRowIndex)
            {
                m_CurrentUnmatchedGridCellForTabbing = null;
                return false;
            }
            if (m_CurrentUnmatchedGridCellForTabbing.Equals(m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAdd]))
                --nRowIndex;
            if (m_UICtrl.UseClasses())
            {
                m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedClass];
            }
            else
            {
                m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount];
            }
            return true;
        }
        /// <summary>
        /// These two helpers only retarget the same row and always report a move, so Enter never
        /// leaves the grid from Payee or from Account when classes are used.
        /// </summary>
        private bool MoveFocusToTheAccountColumnInUnmatchedGrid(int nRowIndex)
        {
            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount];
            return true;
        }
        private bool MoveFocusToTheClassColumnInUnmatchedGrid(int nRowIndex)
        {
            m_CurrentUnmatchedGridCellForTabbing = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedClass];
            return true;
        }

        /// <summary>
        /// Chooses Enter-style or Tab-style cell navigation. m_bEnterUsedAsTab is reset here, so it
        /// affects only one navigation. When no move is made, the stored cell is cleared and focus
        /// goes to the nearest ready control before or after the grid in m_CtrlLists.
        /// </summary>
        private void HandleTabbingInUnmatchedGrid(bool bForward, bool bEnterWasPressed, ref Control ctrl)
        {
            bool bMoved = false;

            if (bEnterWasPressed || m_bEnterUsedAsTab)
            {
                // The grid is told that Enter was pressed before the stored cell is moved and
                // focus changes.
                m_DataGridViewQBEntryUnmatched.SetAddMultipleEnterKeyPressed();
                m_bEnterUsedAsTab = false;
                bMoved = SetNextEditableUnmatchedGridCellForEnterAsTab(bForward, ctrl);
            }
            else
            {
                bMoved = SetNextEditableUnmatchedGridCell(bForward, ctrl);
            }
            if (bMoved)
            {
                ctrl = m_DataGridViewQBEntryUnmatched;
            }
            else
            {
                // Clearing the stored cell means that coming back into the grid later starts at
                // row 0, column 0, as set by MoveToNextControl.
                m_CurrentUnmatchedGridCellForTabbing = null;
                if (bForward)
                {
                    bool bFound = false;
                    Control ctrlCurrent = m_DataGridViewQBEntryUnmatched;
                    // This walk has no step limit, so it ends only when m_CtrlLists yields a
                    // control that IsControlReadyForTabStop accepts.
                    do
                    {
                        ctrlCurrent = m_CtrlLists.GetNext(ctrlCurrent);
                        bFound = IsControlReadyForTabStop(ctrlCurrent);

                    } while (!bFound);
                    ctrl = ctrlCurrent;
                }
                else
                {
                    bool bFound = false;
                    Control ctrlCurrent = m_DataGridViewQBEntryUnmatched;
                    do
                    {
                        ctrlCurrent = m_CtrlLists.GetPrevious(ctrlCurrent);
                        bFound = IsControlReadyForTabStop(ctrlCurrent);

                    } while (!bFound);
                    ctrl = ctrlCurrent;
                }
            }
        }
        /// <summary>
        /// Ensures the matched grid has a current cell, using the first cell if none is set, and
        /// uses it as the start for row-by-row movement. With zero rows it returns without setting
        /// ctrl, so GetNextActiveControl falls back to the control after m_CtrlCheckBoxRenamed.
        /// </summary>
        private void HandleTabbingInMatchedGrid(bool bForward, ref Control ctrl)
        {
            if (null == m_DataGridViewQBEntryMatched.CurrentCell)
            {
                if (0 == m_DataGridViewQBEntryMatched.Rows.Count)
                    return;
                m_DataGridViewQBEntryMatched.CurrentCell = m_DataGridViewQBEntryMatched.Rows[0].Cells[0];
            }
            m_CurrentMatchedGridCellForTabbing = m_DataGridViewQBEntryMatched.CurrentCell;
            bool bMoved = SetNextEditableMatchedGridCell(bForward, ctrl);
            if (bMoved)
            {
                ctrl = m_DataGridViewQBEntryMatched;
            }
            else
            {
                // Leaving the matched grid clears its stored cell, and then the nearest ready
                // control in tab order is searched for in the same way as for the unmatched grid.
                m_CurrentMatchedGridCellForTabbing = null;
                if (bForward)
                {
                    bool bFound = false;
                    Control ctrlCurrent = m_DataGridViewQBEntryMatched;
                    do
                    {
                        ctrlCurrent = m_CtrlLists.GetNext(ctrlCurrent);
                        bFound = IsControlReadyForTabStop(ctrlCurrent);

                    } while (!bFound);
                    ctrl = ctrlCurrent;
                }
                else
                {
                    bool bFound = false;
                    Control ctrlCurrent = m_DataGridViewQBEntryMatched;
                    do
                    {
                        ctrlCurrent = m_CtrlLists.GetPrevious(ctrlCurrent);
                        bFound = IsControlReadyForTabStop(ctrlCurrent);

                    } while (!bFound);
                    ctrl = ctrlCurrent;
                }
            }
        }
        /// <summary>
        /// Returns whatever m_CtrlLists gives after ctrl, without checking visibility or enabled
        /// state.
        /// </summary>
        private Control GetFirstFormCtrlEnabledAndVisible(Control ctrl)
        {
            Control ctrlRetVal = m_CtrlLists.GetNext(ctrl);
            return ctrlRetVal;
        }
        private bool HandleEnterPressed(KeyEventArgs e)
        {
            bool bRetVal = false;
            bool bPressingEnterMovesBetweenFields = m_UICtrl.IsPressingEnterMovesBetweenFieldsPreferenceOn();
            if (bPressingEnterMovesBetweenFields && Keys.Return == e.KeyCode)
            {
                bool bIsControlKeyDepressed = e.Control;
            }
            return bRetVal;
        }
    }
}
