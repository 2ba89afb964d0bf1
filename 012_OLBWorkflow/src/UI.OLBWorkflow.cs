/*
 * Decides where forward and backward tabbing go when focus is in one of the panel's data grids:
 * the simple transaction expense grid, the bill payment grid, and the deposit list, open invoices
 * and undeposited funds grids. SetCurrentGridForTabbing or InGrid first records which grid is
 * active in m_bCurrentTabbingGrid. HandleGridTabbing then seeds that grid's remembered cell and
 * calls the matching GetNext...TabbingCell method, which moves or keeps the grid's CurrentCell.
 * When that method returns false it has cleared the remembered cell and the grid's CurrentCell,
 * and HandleGridTabbing hands back null instead of the grid. Per-grid flags kept between calls
 * make leaving some boundary cells take two presses, and GetCurrentPaneName refines the master
 * controller's pane type by checking which parts of the panel are visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using PelbeTec;

namespace OLB_Workflow
{
    /// <summary>
    /// Deal with the workflow - open and next screens.
    /// </summary>
    public partial class UICtrl_OLBWorkflow : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set on the first backward move that lands on row 0 and the first visible column of the
        /// expense grid. The next backward move from that cell sees it set, clears it and leaves
        /// the grid, so leaving backwards takes two presses.
        /// </summary>
        private bool m_bSimpleTxnGridInFirstRowAndFirstColumn = false;
        /// <summary>
        /// Two-press flag shared by the forward last-row logic and the backward first-row logic of
        /// the bill payment grid. When set, the next boundary move in the matching branch leaves
        /// the grid. Every exit from the grid clears it.
        /// </summary>
        private bool m_bBillPaymentGridInLastRowAndLastColumn = false;
        /// <summary>
        /// Toggles on rows that are not last in the bill payment grid. It is set when a forward
        /// move from a row marked for payment jumps to the last column. It is cleared on the
        /// following forward move, which then leaves the cell where it is.
        /// </summary>
        private bool m_bBillPaymentGridPreviouslyInLastColumn = false;
        /// <summary>
        /// Backward two-press flag for the deposit list grid at row 0 and the first visible column.
        /// Despite its name, it is only set in the backward branch; the forward exit clears it.
        /// </summary>
        private bool m_bDepositListGridInLastRowAndLastColumn = false;
        /// <summary>
        /// Two-press flag for backing out of the open invoices grid from row 0 and the first
        /// visible column. It is skipped when the grid has a single row.
        /// </summary>
        private bool m_bDepositOpenInvoicesGridInLastRowAndLastColumn = false;
        /// <summary>
        /// Same role as the open invoices flag, but for the undeposited funds grid.
        /// </summary>
        private bool m_bDepositUndepositedFundsGridInLastRowAndLastColumn = false;

        /// <summary>
        /// Remembered cell for each grid; null means tabbing is not currently inside that grid.
        /// HandleGridTabbing reseeds these, and the GetNext methods set them to null whenever they
        /// return false.
        /// </summary>
        private DataGridViewCell m_CurrentSimpleTxnGridCellForTabbing;
        private DataGridViewCell m_CurrentDepositListGridCellForTabbing;
        private DataGridViewCell m_CurrentDepositOpenInvoiceGridCellForTabbing;
        private DataGridViewCell m_CurrentDepositUndepositedFundsGridCellForTabbing;
        private DataGridViewCell m_CurrentBillPaymentGridCellForTabbing;

        /// <summary>
        /// Source of the raw right-hand pane type that GetCurrentPaneName refines.
        /// </summary>
        private UIMasterContorller m_MasterController;

        /// <summary>
        /// Selects which grid HandleGridTabbing and GetCurrentGridForTabbing work on. It is written
        /// by SetCurrentGridForTabbing and, as a side effect, by InGrid.
        /// </summary>
        private CurrentGridForTabbing m_bCurrentTabbingGrid;


        /// <summary>
        /// In case there is a grid in the panel, ensure that the tab cycles
        /// through it.
        /// </summary>
        /// <param name="bForward">True if moving forward, false if moving backward</param>
        /// <param name="ctrl">
        /// This must be the current control before it switches to the next
        /// or previous control.</param> 
        private void HandleGridTabbing(bool bForward, ref Control ctrl, ref Control ctrlCurrent)
        {
            // Each case follows the same pattern: seed the remembered cell, ask the grid-specific
            // method for the next cell, then return the grid in ctrl to keep focus there, or null
            // to tell the caller to leave the grid.
            switch (m_bCurrentTabbingGrid)
            {
                case CurrentGridForTabbing.SimpleTxnGrid:
                    // A null remembered cell means tabbing is entering the grid, so it starts from
                    // row 0, column 0. Otherwise the grid's own CurrentCell is taken, which picks
                    // up any clicks or arrow-key moves made since the last tab.
                    if (m_CurrentSimpleTxnGridCellForTabbing == null)
                    {
                        // This indexes Rows[0] without checking the row count, so the expense grid
                        // is expected to hold at least one row here.
                        m_CurrentSimpleTxnGridCellForTabbing = m_ctrlSimpleTransaction.m_DataGridViewExpenses.Rows[0].Cells[0];
                    }
                    else
                    {
                        m_CurrentSimpleTxnGridCellForTabbing = m_ctrlSimpleTransaction.m_DataGridViewExpenses.CurrentCell;
                    }
                    // retVal is declared in this first case and reused by the later cases, because
                    // all switch sections share one scope.
                    bool retVal = GetNextSimpleTxnTabbingCell(bForward);
                    if (retVal)
                    {
                        ctrl = m_ctrlSimpleTransaction.m_DataGridViewExpenses;
                    }
                    else
                    {
                        ctrl = null;
                    }
                    break;
                // Unlike the expense grid, this case only seeds from row 0 when rows exist.
                // GetNextBillPaymentTabbingCell returns false itself if the cell stays null.
                case CurrentGridForTabbing.BillPaymentGrid:
                    if (m_CurrentBillPaymentGridCellForTabbing == null)
                    {
                        if(m_ctrlBillPaymentTable.m_DataGridView.Rows.Count > 0)
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[0].Cells[0];
                    }
                    else
                    {
                        m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.CurrentCell;
                    }
                    retVal = GetNextBillPaymentTabbingCell(bForward);
                    if (retVal)
                    {
                        ctrl = m_ctrlBillPaymentTable.m_DataGridView;
                    }
                    else
                    {
                        ctrl = null;
                    }                        
                    break;
                case CurrentGridForTabbing.DepositListGrid:
                    if (m_CurrentDepositListGridCellForTabbing == null)
                    {
                        // As in the expense case, Rows[0] is indexed without a count check.
                        // GetNextDepositListTabbingCell later replaces this seed with the grid's
                        // CurrentCell if the two differ.
                        m_CurrentDepositListGridCellForTabbing = m_ctrlDeposit.m_DataGridViewDepositList.Rows[0].Cells[0];
                    }
                    else
                    {
                        m_CurrentDepositListGridCellForTabbing = m_ctrlDeposit.m_DataGridViewDepositList.CurrentCell;
                    }
                    retVal = GetNextDepositListTabbingCell(bForward);
                    if (retVal)
                    {
                        ctrl = m_ctrlDeposit.m_DataGridViewDepositList;
                    }
                    else
                    {
                        ctrl = null;
                    }
                    break;
                case CurrentGridForTabbing.DepositOpenInvoicesGrid:
                    if (m_CurrentDepositOpenInvoiceGridCellForTabbing == null)
                    {
                        if (m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows.Count > 0)
                            m_CurrentDepositOpenInvoiceGridCellForTabbing = m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows[0].Cells[0];
                    }
                    else
                    {
                        m_CurrentDepositOpenInvoiceGridCellForTabbing = m_ctrlDeposit.m_DataGridViewOpenInvoices.CurrentCell;
                    }
                    // The null check runs before the call, so an empty open invoices grid yields
                    // ctrl = null without dereferencing a missing cell.
                    retVal = m_CurrentDepositOpenInvoiceGridCellForTabbing != null && GetNextDepositOpenInvoicesTabbingCell(bForward);
                    if (retVal)
                    {
                        ctrl = m_ctrlDeposit.m_DataGridViewOpenInvoices;
                    }
                    else
                    {
                        ctrl = null;
                    }
                    break;
                case CurrentGridForTabbing.DepositUndepositedFundsGrid:
                    if (m_CurrentDepositUndepositedFundsGridCellForTabbing == null)
                    {
                        if (m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows.Count > 0)
                            m_CurrentDepositUndepositedFundsGridCellForTabbing = m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows[0].Cells[0];
                    }
                    else
                    {
                        m_CurrentDepositUndepositedFundsGridCellForTabbing = m_ctrlDeposit.m_DataGridViewUndepositedFunds.CurrentCell;
                    }
                    // Same short-circuit as the open invoices case: an empty undeposited funds
                    // grid leaves the grid at once.
                    retVal = m_CurrentDepositUndepositedFundsGridCellForTabbing != null && GetNextDepositUndepositedFundsTabbingCell(bForward);
                    if (retVal)
                    {
                        ctrl = m_ctrlDeposit.m_DataGridViewUndepositedFunds;
                    }
                    else
                    {
                        ctrl = null;
                    }
                    break;
                // No grid is active, so ctrl is left exactly as the caller passed it.
                case CurrentGridForTabbing.None:
                    break;
            }
        }

        /// <summary>
        /// Get the next simple transaction grid cell
        /// </summary>
        /// <param name="bForward">True if moving forward, false otherwise</param>
        /// <returns>True if found the next cell, false otherwise</returns>
        private bool GetNextSimpleTxnTabbingCell(bool bForward)
        {
            // The method acts only at the grid's edges. For any cell that is not on the last row
            // (forward) or on row 0 (backward), nothing is changed and true is returned, so the
            // caller keeps focus on the grid.
            bool bRetVal = true;

            string strCurColName = m_ctrlSimpleTransaction.m_DataGridViewExpenses.Columns[m_CurrentSimpleTxnGridCellForTabbing.ColumnIndex].Name;
            int iRowIndex = m_CurrentSimpleTxnGridCellForTabbing.RowIndex;
            int iColumnIndex = m_CurrentSimpleTxnGridCellForTabbing.ColumnIndex;

            // go forward
            if (bForward)
            {
                // Forward exit happens only from the last row and the last visible column. For
                // example, with 4 rows and visible columns 1 to 5, the cell at row 3, column 5
                // clears the remembered cell and CurrentCell and returns false. Row 3, column 2
                // only selects the row and returns true.
                if (m_ctrlSimpleTransaction.m_DataGridViewExpenses.Rows.Count - 1 == iRowIndex)
                {
                    // The edges come from the visible columns rather than from index 0 or
                    // Columns.Count - 1, so hidden leading or trailing columns are skipped.
                    int iLastColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlSimpleTransaction.m_DataGridViewExpenses).Last().Index;
                    if (iColumnIndex == iLastColIndex)
                    {
                        m_CurrentSimpleTxnGridCellForTabbing = null;
                        bRetVal = false;
                        m_ctrlSimpleTransaction.m_DataGridViewExpenses.CurrentCell = m_CurrentSimpleTxnGridCellForTabbing;
                    }
                    // The boundary row is selected on every edge visit, including right after
                    // CurrentCell was cleared on exit.
                    m_ctrlSimpleTransaction.m_DataGridViewExpenses.Rows[iRowIndex].Selected = true;
                }
            }
            // go backward
            else
            {
                // Backward at row 0 and the first visible column needs two calls. The first sets
                // m_bSimpleTxnGridInFirstRowAndFirstColumn and returns true; the second clears it,
                // clears CurrentCell and returns false.
                if (iRowIndex == 0)
                {
                    int iFirstColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlSimpleTransaction.m_DataGridViewExpenses).First().Index;
                    if (iColumnIndex == iFirstColIndex)
                    {
                        if (m_bSimpleTxnGridInFirstRowAndFirstColumn)
                        {
                            m_bSimpleTxnGridInFirstRowAndFirstColumn = false;
                            m_CurrentSimpleTxnGridCellForTabbing = null;
                            bRetVal = false;
                            m_ctrlSimpleTransaction.m_DataGridViewExpenses.CurrentCell = m_CurrentSimpleTxnGridCellForTabbing;
                        }
                        else
                            m_bSimpleTxnGridInFirstRowAndFirstColumn = true;
                    }
                    m_ctrlSimpleTransaction.m_DataGridViewExpenses.Rows[iRowIndex].Selected = true;
                }
            }
            return bRetVal;

        }


        /// <summary>
        /// Get the next bill payment grid cell
        /// </summary>
        /// <param name="bForward">True if moving forward, false otherwise</param>
        /// <returns>True if found the next cell, false otherwise</returns>
        private bool GetNextBillPaymentTabbingCell(bool bForward)
        {
            // bIsPaymentForRow reflects the first bill payment column of the current row. The
            // rules below treat rows marked for payment differently, letting tabbing jump between
            // the first column and the last column (named by UIData) instead of stepping cell by
            // cell.
            bool bRetVal = true;
            bool bIsPaymentForRow = false;

            int iRowIndex = 0;
            int iColumnIndex = 0;
            int iLastColumnIndex = 0;
            int iFirstColumnIndex = 0;

            // Any exception from the lookups or from setting CurrentCell is caught below. Its text
            // is shown in a message box, and false is returned so the caller moves out of the
            // grid.
            try
            {
                if (m_CurrentBillPaymentGridCellForTabbing != null)
                {
                    string strCurColName = m_ctrlBillPaymentTable.m_DataGridView.Columns[m_CurrentBillPaymentGridCellForTabbing.ColumnIndex].Name;
                    iRowIndex = m_CurrentBillPaymentGridCellForTabbing.RowIndex;
                    iColumnIndex = m_CurrentBillPaymentGridCellForTabbing.ColumnIndex;
                    // The column positions are looked up by the names in UIData, not by
                    // visibility, so they depend on those columns existing in the grid.
                    iLastColumnIndex = m_ctrlBillPaymentTable.m_DataGridView.Columns[UIData.strLastColumnNameBillPayments].Index;
                    iFirstColumnIndex = m_ctrlBillPaymentTable.m_DataGridView.Columns[UIData.strFirstColumnNameBillPayments].Index;

                    // A row counts as marked for payment only when the first column's value, as a
                    // string, equals true.ToString(), which is "True". A null value or any other
                    // text counts as not marked.
                    if (m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[UIData.strFirstColumnNameBillPayments].Value == null)
                    {
                        bIsPaymentForRow = false;
                    }
                    else
                    {
                        bIsPaymentForRow = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[UIData.strFirstColumnNameBillPayments].Value.ToString() == true.ToString();
                    }
                }
                else
                    return false;


                // go forward
                if (bForward)
                {
                    // already at the last row
                    if (m_ctrlBillPaymentTable.m_DataGridView.Rows.Count - 1 == iRowIndex)
                    {
                        // if the row is selected for payment, jump from first column to last column. 
                        if (iColumnIndex == iFirstColumnIndex)
                        {
                            // This branch runs only when the Enter-moves-between-fields preference
                            // is on. If it is off and the cursor is on the first column of the
                            // last row, nothing changes and true is returned.
                            if (IsPressingEnterMovesBetweenFieldsPreferenceOn())
                            {
                                // An unmarked last row leaves from its first column. A marked one
                                // jumps to the last column and sets the two-press flag, so the
                                // next forward move exits.
                                if (!bIsPaymentForRow)
                                {
                                    m_bBillPaymentGridInLastRowAndLastColumn = false;
                                    m_CurrentBillPaymentGridCellForTabbing = null;
                                    bRetVal = false;
                                    m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                                }
                                else
                                {
                                    m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iLastColumnIndex];
                                    m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;

                                    m_bBillPaymentGridInLastRowAndLastColumn = true;
                                    bRetVal = true;
                                }
                            }
                        }
                        //if the row is not selected for payment and current column is not the payment amount column or the row is selected and last column is current, then stop form tabbing
                        else if ((!bIsPaymentForRow) || (iColumnIndex == iLastColumnIndex))
                        {
                            if (!bIsPaymentForRow || m_bBillPaymentGridInLastRowAndLastColumn)
                            {
                                m_bBillPaymentGridInLastRowAndLastColumn = false;
                                m_CurrentBillPaymentGridCellForTabbing = null;
                                bRetVal = false;
                                m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                            }
                        }
                        else
                        {
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iLastColumnIndex];
                            m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;

                            m_bBillPaymentGridInLastRowAndLastColumn = true;
                            bRetVal = true;
                        }

                        // Both last-row outcomes select the row and return here, so the rules for
                        // other rows below are skipped.
                        m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Selected = true;
                        return bRetVal;
                    }
                    
                    //for any row other than last row.
                    if (bIsPaymentForRow)
                    {
                        if (!m_bBillPaymentGridPreviouslyInLastColumn)
                        {
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iLastColumnIndex];
                            m_bBillPaymentGridPreviouslyInLastColumn = true;
                            m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                        }
                        else
                        {
                            m_bBillPaymentGridPreviouslyInLastColumn = false;
                        }
                    }
                    else
                    {        
                        // Since the last row was handled above, the next row always exists at this
                        // point, so the check below does not fail.
                        int iNextRowIndex = iRowIndex + 1;
                        if (m_ctrlBillPaymentTable.m_DataGridView.Rows.Count - 1 >= iNextRowIndex)
                        {
                            // If the previous move left the cursor on the last column, this move
                            // goes back to the first column of the same row. Otherwise it goes
                            // down to the first column of the next row. For example, from row 1
                            // with the flag clear, the cursor goes to row 2 in the first column.
                            if (m_bBillPaymentGridPreviouslyInLastColumn)
                            {
                                m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iFirstColumnIndex];
                                m_bBillPaymentGridPreviouslyInLastColumn = false;
                                m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                            }
                            else
                            {
                                m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iNextRowIndex].Cells[iFirstColumnIndex];
                                m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                            }
                        }
                    }
                }
                // go backward
                else
                {
                    // already at th first row
                    if (iRowIndex == 0)
                    {
                        // Backward at row 0 in the first column repeats the two-press pattern. The
                        // first call reassigns the same cell and sets the shared flag, and the
                        // second call exits. This flag is the same one the forward last-row logic
                        // sets.
                        if (iColumnIndex == iFirstColumnIndex)
                        {
                            if (m_bBillPaymentGridInLastRowAndLastColumn)
                            {
                                m_bBillPaymentGridInLastRowAndLastColumn = false;
                                m_CurrentBillPaymentGridCellForTabbing = null;
                                bRetVal = false;
                                m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                            }
                            else
                            {
                                m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                                m_bBillPaymentGridInLastRowAndLastColumn = true;                                
                            }
                        }
                        else if ((bIsPaymentForRow) && (iColumnIndex == iLastColumnIndex))
                        {
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iLastColumnIndex];
                            m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;

                            m_bBillPaymentGridInLastRowAndLastColumn = false;
                        }
                        else
                        {
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iFirstColumnIndex];
                            m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;

                            m_bBillPaymentGridInLastRowAndLastColumn = true;
                        }

                        // Row 0 always returns here after selecting the row, so the code for other
                        // rows below is not reached.
                        m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Selected = true;
                        return bRetVal;
                    }
                    else
                    {
                        // On rows past 0, a backward move never changes row. A marked row stays on
                        // its last column, and anything else goes to the row's first column.
                        if ((bIsPaymentForRow) && (iColumnIndex == iLastColumnIndex))
                        {
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iLastColumnIndex];
                            m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                        }
                        else
                        {
                            m_CurrentBillPaymentGridCellForTabbing = m_ctrlBillPaymentTable.m_DataGridView.Rows[iRowIndex].Cells[iFirstColumnIndex];
                            m_ctrlBillPaymentTable.m_DataGridView.CurrentCell = m_CurrentBillPaymentGridCellForTabbing;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
                // The error is reported as "no next cell", so the caller receives null instead of
                // keeping the grid.
                bRetVal = false;
            }
            return bRetVal;

        }

        /// <summary>
        /// Get the next deposit list grid cell
        /// </summary>
        /// <param name="bForward">True if moving forward, false otherwise</param>
        /// <returns>True if found the next cell, false otherwise</returns>
        private bool GetNextDepositListTabbingCell(bool bForward)
        {
            bool bRetVal = true;

            string strCurColName = m_ctrlDeposit.m_DataGridViewDepositList.Columns[m_CurrentDepositListGridCellForTabbing.ColumnIndex].Name;

            // The grid's CurrentCell takes priority over the remembered cell. This replaces the
            // row 0, column 0 seed from HandleGridTabbing with the cell the user is actually on.
            int iCurrentColIndex = m_ctrlDeposit.m_DataGridViewDepositList.CurrentCell.ColumnIndex;
            int iCurrentRowIndex = m_ctrlDeposit.m_DataGridViewDepositList.CurrentCell.RowIndex;

            if ((iCurrentColIndex != m_CurrentDepositListGridCellForTabbing.ColumnIndex) ||
                (iCurrentRowIndex != m_CurrentDepositListGridCellForTabbing.RowIndex))
            {
                m_CurrentDepositListGridCellForTabbing = m_ctrlDeposit.m_DataGridViewDepositList.CurrentCell;
            }

            int iRowIndex = m_CurrentDepositListGridCellForTabbing.RowIndex;
            int iColumnIndex = m_CurrentDepositListGridCellForTabbing.ColumnIndex;

            // The first and last visible columns set the exit boundaries, as in the expense grid.
            int iLastColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlDeposit.m_DataGridViewDepositList).Last().Index;
            int iFirstColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlDeposit.m_DataGridViewDepositList).First().Index;

            // go forward
            if (bForward)
            {
                // Forward leaves only from the last row at the last visible column. Other cells
                // return true with no change, so the caller keeps focus on the grid.
                if (m_ctrlDeposit.m_DataGridViewDepositList.Rows.Count - 1 == iRowIndex)
                {
                    if (iColumnIndex == iLastColIndex)
                    {
                        m_bDepositListGridInLastRowAndLastColumn = false;
                        m_CurrentDepositListGridCellForTabbing = null;
                        bRetVal = false;
                        m_ctrlDeposit.m_DataGridViewDepositList.CurrentCell = m_CurrentDepositListGridCellForTabbing;
                    }
                    m_ctrlDeposit.m_DataGridViewDepositList.Rows[iRowIndex].Selected = true;
                }
            }
            // go backward
            else
            {
                // Backward at row 0 and the first visible column uses the two-press pattern: it
                // sets m_bDepositListGridInLastRowAndLastColumn the first time and exits the
                // second time.
                if ((iRowIndex == 0) && (iColumnIndex == iFirstColIndex))
                {
                    if (m_bDepositListGridInLastRowAndLastColumn)
                    {
                        m_bDepositListGridInLastRowAndLastColumn = false;
                        m_CurrentDepositListGridCellForTabbing = null;
                        bRetVal = false;
                        m_ctrlDeposit.m_DataGridViewDepositList.CurrentCell = m_CurrentDepositListGridCellForTabbing;
                    }
                    else
                        m_bDepositListGridInLastRowAndLastColumn = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Get the next deposit open invoice grid cell
        /// </summary>
        /// <param name="bForward">True if moving forward, false otherwise</param>
        /// <returns>True if found the next cell, false otherwise</returns>
        private bool GetNextDepositOpenInvoicesTabbingCell(bool bForward)
        {
            bool bRetVal = true;

            string strCurColName = m_ctrlDeposit.m_DataGridViewOpenInvoices.Columns[m_CurrentDepositOpenInvoiceGridCellForTabbing.ColumnIndex].Name;
            int iRowIndex = m_CurrentDepositOpenInvoiceGridCellForTabbing.RowIndex;
            int iColumnIndex = m_CurrentDepositOpenInvoiceGridCellForTabbing.ColumnIndex;

            int iLastColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlDeposit.m_DataGridViewOpenInvoices).Last().Index;
            int iFirstColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlDeposit.m_DataGridViewOpenInvoices).First().Index;

            // A single-row grid skips the backward two-press step, so one backward move from its
            // first cell leaves the grid.
            bool bIsOnlyOneRow = m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows.Count == 1;

            // go forward
            if (bForward)
            {
                // Forward moves go row by row regardless of column. Any cell on the last row
                // exits. Otherwise the cursor goes to the first visible column of the next row;
                // for example, row 0, column 3 goes to row 1 in the first visible column.
                if (m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows.Count - 1 == iRowIndex)
                {
                    m_bDepositOpenInvoicesGridInLastRowAndLastColumn = false;
                    m_CurrentDepositOpenInvoiceGridCellForTabbing = null;
                    bRetVal = false;
                    m_ctrlDeposit.m_DataGridViewOpenInvoices.CurrentCell = m_CurrentDepositOpenInvoiceGridCellForTabbing;
                }
                else
                {
                    m_CurrentDepositOpenInvoiceGridCellForTabbing = m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows[iRowIndex + 1].Cells[iFirstColIndex];
                    m_ctrlDeposit.m_DataGridViewOpenInvoices.CurrentCell = m_CurrentDepositOpenInvoiceGridCellForTabbing;
                }
            }
            // go backward
            else
            {
                // Backward on row 0 first snaps to the first visible column. From there it exits
                // either at once, when there is one row, or on the second press.
                if (iRowIndex == 0)
                {
                    if (iColumnIndex == iFirstColIndex)
                    {
                        // if first column, cycle around
                        if (bIsOnlyOneRow || m_bDepositOpenInvoicesGridInLastRowAndLastColumn)
                        {
                            m_bDepositOpenInvoicesGridInLastRowAndLastColumn = false;
                            m_CurrentDepositOpenInvoiceGridCellForTabbing = null;
                            bRetVal = false;
                            m_ctrlDeposit.m_DataGridViewOpenInvoices.CurrentCell = m_CurrentDepositOpenInvoiceGridCellForTabbing;
                        }
                        else
                            m_bDepositOpenInvoicesGridInLastRowAndLastColumn = true;
                    }
                    else
                    {
                        m_CurrentDepositOpenInvoiceGridCellForTabbing = m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows[iRowIndex].Cells[iFirstColIndex];
                        m_ctrlDeposit.m_DataGridViewOpenInvoices.CurrentCell = m_CurrentDepositOpenInvoiceGridCellForTabbing;
                    }
                }
                else
                {
                    // Backward from any later row goes to the first visible column of the previous
                    // row; for example, row 2 goes to row 1.
                    m_CurrentDepositOpenInvoiceGridCellForTabbing = m_ctrlDeposit.m_DataGridViewOpenInvoices.Rows[iRowIndex - 1].Cells[iFirstColIndex];
                    m_ctrlDeposit.m_DataGridViewOpenInvoices.CurrentCell = m_CurrentDepositOpenInvoiceGridCellForTabbing;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Get the next deposit undeposited funds grid cell
        /// </summary>
        /// <param name="bForward">True if moving forward, false otherwise</param>
        /// <returns>True if found the next cell, false otherwise</returns>
        private bool GetNextDepositUndepositedFundsTabbingCell(bool bForward)
        {
            bool bRetVal = true;

            string strCurColName = m_ctrlDeposit.m_DataGridViewUndepositedFunds.Columns[m_CurrentDepositUndepositedFundsGridCellForTabbing.ColumnIndex].Name;
            int iRowIndex = m_CurrentDepositUndepositedFundsGridCellForTabbing.RowIndex;
            int iColumnIndex = m_CurrentDepositUndepositedFundsGridCellForTabbing.ColumnIndex;

            int iLastColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlDeposit.m_DataGridViewUndepositedFunds).Last().Index;
            int iFirstColIndex = OLBUIUtility.GetVisibleColumns(m_ctrlDeposit.m_DataGridViewUndepositedFunds).First().Index;

            // This mirrors the open invoices method step for step, applied to the undeposited
            // funds grid and its own flag.
            bool bIsOnlyOneRow = m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows.Count == 1;

            // go forward
            if (bForward)
            {
                // Any cell on the last row ends forward tabbing. For example, with 3 rows, a cell
                // on row 2 in any column returns false.
                if (m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows.Count - 1 == iRowIndex)
                {
                    m_bDepositUndepositedFundsGridInLastRowAndLastColumn = false;
                    m_CurrentDepositUndepositedFundsGridCellForTabbing = null;
                    bRetVal = false;
                    m_ctrlDeposit.m_DataGridViewUndepositedFunds.CurrentCell = m_CurrentDepositUndepositedFundsGridCellForTabbing;
                }
                else
                {
                    m_CurrentDepositUndepositedFundsGridCellForTabbing = m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows[iRowIndex + 1].Cells[iFirstColIndex];
                    m_ctrlDeposit.m_DataGridViewUndepositedFunds.CurrentCell = m_CurrentDepositUndepositedFundsGridCellForTabbing;
                }
            }
            // go backward
            else
            {
                // Row 0 snaps to the first visible column before exiting. The exit is immediate
                // for a single row and needs a second press otherwise.
                if (iRowIndex == 0)
                {
                    if (iColumnIndex == iFirstColIndex)
                    {
                        // if first column, cycle around
                        if (bIsOnlyOneRow || m_bDepositUndepositedFundsGridInLastRowAndLastColumn)
                        {
                            m_bDepositUndepositedFundsGridInLastRowAndLastColumn = false;
                            m_CurrentDepositUndepositedFundsGridCellForTabbing = null;
                            bRetVal = false;
                            m_ctrlDeposit.m_DataGridViewUndepositedFunds.CurrentCell = m_CurrentDepositUndepositedFundsGridCellForTabbing;
                        }
                        else
                            m_bDepositUndepositedFundsGridInLastRowAndLastColumn = true;
                    }
                    else
                    {
                        m_CurrentDepositUndepositedFundsGridCellForTabbing = m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows[iRowIndex].Cells[iFirstColIndex];
                        m_ctrlDeposit.m_DataGridViewUndepositedFunds.CurrentCell = m_CurrentDepositUndepositedFundsGridCellForTabbing;
                    }
                }
                else
                {
                    // Moves up one row and back to the first visible column.
                    m_CurrentDepositUndepositedFundsGridCellForTabbing = m_ctrlDeposit.m_DataGridViewUndepositedFunds.Rows[iRowIndex - 1].Cells[iFirstColIndex];
                    m_ctrlDeposit.m_DataGridViewUndepositedFunds.CurrentCell = m_CurrentDepositUndepositedFundsGridCellForTabbing;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Update current control name for tabbing
        /// </summary>
        private void UpdateCurrentControlForTabbing(Control ctrl)
        {
            // Records ctrl as the current entry in the control list of whichever panel is showing,
            // so the next forward or backward lookup in that list starts from it.
            ListOfControls ctrlsList = GetCurrentPanelsControlList();

            ctrlsList.SetCurrentControl(ctrl);
        }

        /// <summary>
        /// Set the current grid type used in tabbing
        /// </summary>
        private void SetCurrentGridForTabbing()
        {
            // Works from the refined pane name, so the Expense and ExpenseDetails variants both
            // map to the expense grid. Pane names not listed here leave m_bCurrentTabbingGrid
            // unchanged from its previous value.
            string strPaneType = GetCurrentPaneName();

            if (strPaneType.Equals(Resource.StrExpense) || (strPaneType.Equals(Resource.StrExpenseDetails)))
            {
                m_bCurrentTabbingGrid = CurrentGridForTabbing.SimpleTxnGrid;
            }

            else if (strPaneType.Equals(Resource.StrPayQBBill))
            {
                m_bCurrentTabbingGrid = CurrentGridForTabbing.BillPaymentGrid;
            }

            else if (strPaneType.Equals(Resource.StrDeposit))
            {
                m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositListGrid;
            }

            else if (strPaneType.Equals(Resource.StrDepositWithLinkableTransactions))
            {
                // With the linkable-transactions tabs visible, three grids are shown, so the
                // deposit control's ActiveControl decides which one is in play.
                Control ctrlActive = m_ctrlDeposit.ActiveControl;

                if (ctrlActive.Equals(m_ctrlDeposit.m_DataGridViewOpenInvoices))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositOpenInvoicesGrid;
                    return;
                }
                if (ctrlActive.Equals(m_ctrlDeposit.m_DataGridViewUndepositedFunds))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositUndepositedFundsGrid;
                    return;
                }
                if (ctrlActive.Equals(m_ctrlDeposit.m_DataGridViewDepositList))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositListGrid;
                    return;
                }

                // the active control may be the editing control inside a grid
                Control ctrlGrid = ctrlActive.Parent.Parent;

                if (ctrlGrid.Equals(m_ctrlDeposit.m_DataGridViewOpenInvoices))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositOpenInvoicesGrid;
                    return;
                }
                if (ctrlGrid.Equals(m_ctrlDeposit.m_DataGridViewUndepositedFunds))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositUndepositedFundsGrid;
                    return;
                }
                if (ctrlGrid.Equals(m_ctrlDeposit.m_DataGridViewDepositList))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositListGrid;
                    return;
                }

                // None makes HandleGridTabbing leave ctrl unchanged.
                m_bCurrentTabbingGrid = CurrentGridForTabbing.None;
            }
        }

        /// <summary>
        /// Get the current grd for tabbing purpose
        /// </summary>
        private Control GetCurrentGridForTabbing()
        {
            Control ctrl = null;

            // Maps the selected grid to its control. None, or any other value, gives null.
            switch (m_bCurrentTabbingGrid) {
                case CurrentGridForTabbing.BillPaymentGrid:
                    ctrl = m_ctrlBillPaymentTable.m_DataGridView;
                    break;
                case CurrentGridForTabbing.DepositListGrid:
                    ctrl = m_ctrlDeposit.m_DataGridViewDepositList;
                    break;
                case CurrentGridForTabbing.DepositOpenInvoicesGrid:
                    ctrl = m_ctrlDeposit.m_DataGridViewOpenInvoices;
                    break;
                case CurrentGridForTabbing.DepositUndepositedFundsGrid:
                    ctrl = m_ctrlDeposit.m_DataGridViewUndepositedFunds;
                    break;
                case CurrentGridForTabbing.SimpleTxnGrid:
                    ctrl = m_ctrlSimpleTransaction.m_DataGridViewExpenses;
                    break;
            }

            return ctrl;
        }

        /// <summary>
        /// Check to see if the control if in the grid
        /// </summary>
        /// <param name="ctrl">Control to check</param>
        /// <returns>True if yes, false otherwise</returns>
        private bool InGrid(Control ctrl)
        {
            // Besides answering the question, a match also sets m_bCurrentTabbingGrid, so calling
            // this is enough to prepare HandleGridTabbing for that grid. A null or non-grid
            // control returns false and leaves the selection unchanged.
            bool bInGrid = false;

            if (ctrl != null)
            {
                if (ctrl.Equals(m_ctrlSimpleTransaction.m_DataGridViewExpenses))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.SimpleTxnGrid;
                    bInGrid = true;
                }
                else if (ctrl.Equals(m_ctrlBillPaymentTable.m_DataGridView))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.BillPaymentGrid;
                    bInGrid = true;
                }
                else if (ctrl.Equals(m_ctrlDeposit.m_DataGridViewDepositList))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositListGrid;
                    bInGrid = true;
                }
                else if (ctrl.Equals(m_ctrlDeposit.m_DataGridViewOpenInvoices))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositOpenInvoicesGrid;
                    bInGrid = true;
                }
                else if (ctrl.Equals(m_ctrlDeposit.m_DataGridViewUndepositedFunds))
                {
                    m_bCurrentTabbingGrid = CurrentGridForTabbing.DepositUndepositedFundsGrid;
                    bInGrid = true;
                }
            }

            return bInGrid;
        }


        /// <summary>
        /// Get the first control that is enabled and able to be brought into focus
        /// Called by SimpleTxn and PayQBBill
        /// when a grid is selected even when not in focus and then the tab key is hit.
        /// </summary>
        /// <param name="bForward">True if moving forward, false otherwise</param>
        /// <param name="controlsList">List of controls in the current panel</param>
        /// <param name="ctrl">Current control in focus</param>
        private Control GetFirstFormCtrlEnabledAndVisible(bool bForward, ListOfControls controlsList, Control ctrl)
        {
            Control ctr = null;

            if (bForward)
            {
                // Steps through the panel's control list in the chosen direction, skipping hidden
                // or disabled controls. The loop ends only when it reaches a control that is both
                // visible and enabled, and it reads Visible on every result, so GetNext and
                // GetPrevious must not return null here.
                do
                {
                    ctr = controlsList.GetNext(ctrl);
                    ctrl = ctr;
                } while (!ctrl.Visible || !ctrl.Enabled);
            }
            else
            {
                do
                {
                    ctr = controlsList.GetPrevious(ctrl);
                    ctrl = ctr;
                } while (!ctrl.Visible || !ctrl.Enabled);
            }

            return ctrl;
        }

        private string GetCurrentPaneName()
        {
            // Refines the raw pane type into the names the tabbing code keys on. For example, an
            // Expense pane with HideDetailsLink visible becomes StrExpenseDetails, and without it
            // becomes StrExpense.
            string paneType = m_MasterController.GetCurrentRHSPaneType();

            // The money-out, journal and expense pane types all share the simple transaction
            // control, so they collapse to StrExpense or StrExpenseDetails depending on whether
            // details are shown.
            if (paneType.Equals(Resource.StrExpense) || 
                paneType.Equals(Resource.StrRecognizedTransactionMoneyOut) || 
                paneType.Equals(Resource.StrJournalMoneyIn) ||
                paneType.Equals(Resource.StrJournalMoneyOut))              
            {
                if (m_ctrlSimpleTransaction.HideDetailsLink.Visible)
                {
                    paneType = Resource.StrExpenseDetails;
                }
                else
                {
                    paneType = Resource.StrExpense;
                }

            }
            else if ((paneType.Equals(Resource.StrDeposit)))
            {
                // A plain deposit becomes the linkable variant only while its
                // linkable-transactions tab control is visible.
                if (m_ctrlDeposit.m_TabControlLinkableTransactions.Visible)
                {
                    paneType = Resource.StrDepositWithLinkableTransactions;
                }
            }
            else if (paneType.Equals(Resource.StrRecognizedTransactionMoneyIn))
            {
                // Recognized money-in transactions are always treated as a deposit with linkable
                // transactions, with no visibility check.
                paneType = Resource.StrDepositWithLinkableTransactions;
            }
            else if (paneType.Equals(Resource.StrCreditCardCredit))
            {
                // Credit card credit and charge panes use the details variant only while details
                // are shown, while their recognized-transaction forms always do. Unmatched types
                // are returned unchanged.
                if (m_ctrlSimpleTransaction.HideDetailsLink.Visible)
                {
                    paneType = Resource.StrCreditCardCreditDetails;
                }
            }
            else if (paneType.Equals(Resource.StrRecognizedTransactionCCCredit))
            {
                paneType = Resource.StrCreditCardCreditDetails;
            }
            else if (paneType.Equals(Resource.StrCreditCardCharge))
            {
                if (m_ctrlSimpleTransaction.HideDetailsLink.Visible)
                {
                    paneType = Resource.StrCreditCardChargeDetails;
                }
            }
            else if (paneType.Equals(Resource.StrRecognizedTransactionCCCharge))
            {
                paneType = Resource.StrCreditCardChargeDetails;
            }
            return paneType;
        }


    } // end class UICtrl_OLBWorkflow
} // end OLB_Workflow namespace
