/*
 * Wraps a read-only, full-row-select grid and two buttons in a user control, and gives a host ways
 * to bind a BindingSource, filter it, set up columns and move the selection. Each row is
 * identified by the text of its "ID" cell, and the ID last selected is kept in m_strTransactionID
 * so that the same record can be selected again after a sort or a Reset rebind. Grid events,
 * row-collection changes and the grid's own processing callback become m_FuncUpdateStarted and
 * m_FuncUpdateCompleted notifications. Button clicks and selection changes are forwarded as
 * parameterless events. Many lookup and selection methods catch exceptions and show them in a
 * message box rather than throwing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelbeTec
{
    public partial class OLBFIDataTable : UserControl
    {
        public delegate void RowSelectionChangedHandler();
        /// <summary>
        /// Raised from OnSelectionChanged only once the grid has a data source; m_PreviousIndex is
        /// updated before it fires, so handlers can already rely on PreviousItemWasLastRow.
        /// </summary>
        public event RowSelectionChangedHandler RowSelectionChanged;
        protected virtual void OnRowSelectionChanged()
        {
            if (RowSelectionChanged != null) RowSelectionChanged();
        }

        public delegate void DeleteButtonClickedHandler();
        /// <summary>
        /// Raised when m_BtnSelectItemsToDelete is clicked; the control itself removes nothing, so
        /// the subscriber does any deleting.
        /// </summary>
        public event DeleteButtonClickedHandler DeleteButtonClicked;
        protected virtual void OnDeleteButtonClicked()
        {
            if (DeleteButtonClicked != null) DeleteButtonClicked();
        }

        public delegate void AcceptAllButtonClickedHandler();
        /// <summary>
        /// Raised when m_BtnAddMultiple is clicked; what it does is left entirely to the
        /// subscriber.
        /// </summary>
        public event AcceptAllButtonClickedHandler AcceptAllButtonClicked;
        protected virtual void OnAcceptAllButtonClicked()
        {
            if (AcceptAllButtonClicked != null) AcceptAllButtonClicked();
        }

        /// <summary>
        /// LoadData replaces this source outright, so SetFilter acts on whatever source the host
        /// passed last, and before any LoadData it acts on the empty placeholder made in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.BindingSource m_Source1;
        /// <summary>
        /// ID cell text of the row last chosen by DoSelectRow, a header press or a sort; null or
        /// empty means there is nothing to reselect after a Reset rebind.
        /// </summary>
        private string m_strTransactionID;
        /// <summary>
        /// Index of the most recent selection, -1 until a row has been selected.
        /// </summary>
        private int m_PreviousIndex;
        
        private Point m_DefaultDeleteButtonLocation;

        /// <summary>
        /// Pixel offsets for m_DataGridView_Paint: the top line goes this far above panel1's Y, and
        /// the bottom line this far below panel1's height.
        /// </summary>
        private int m_TopLineAdjustment = 4;
        private int m_BottomLineAdjustment = 11;

        public OLBFIDataTable()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
           
            m_Source1 = new BindingSource();
            m_PreviousIndex = -1;

            // Wired in code rather than in the designer; each change to the row collection raises
            // a started notification, and this handler sends no matching completed one.
            m_DataGridView.Rows.CollectionChanged += new CollectionChangeEventHandler(this.dataGridView1_Rows_CollectionChanged);

            m_DefaultDeleteButtonLocation = new Point(m_BtnSelectItemsToDelete.Location.X, m_BtnSelectItemsToDelete.Location.Y);

            m_DataGridView.CreateControl();
            // Every lookup here (FindRow, DoSelectRow, FindOLBTxnIDForNextRow) reads the cell
            // named "ID", so data bound through LoadData needs a column with that name.
            m_DataGridView.SetPrimaryKeyColumnName("ID");
            m_DataGridView.AddCustomSortColumnInfo("Date", typeof(DateTime));
            m_DataGridView.AddCustomSortColumnInfo("Payment", typeof(decimal));
            m_DataGridView.AddCustomSortColumnInfo("Deposit", typeof(decimal));
            
            // The grid reports the start and end of its own processing through this callback, and
            // GridInternalProcessingHandler turns them into the same started/completed events.
            m_DataGridView.m_FuncInternalProcessing += new DataGridViewCustomSort.InternalProcessingHandler(GridInternalProcessingHandler);
    	}

        public void SaveLayoutState()
        {
            m_DataGridView.SaveSortOrder();
        }

        /// <summary>
        /// Sort restoration is left to the grid; with zero or one row the call is skipped, and a
        /// failure is shown rather than thrown.
        /// </summary>
        public void RestoreLayoutState()
        {
            try
            {
                if (m_DataGridView.Rows.Count > 1)
                {
                    m_DataGridView.RestoreSortOrder();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void SetButton1Text(string ButtonText)
        {
            m_BtnAddMultiple.Text = ButtonText;
        }
        public void SetButton1Display(bool bShow)
        {
            m_BtnAddMultiple.Visible = bShow;
        }
        public void SetButton2Text(string ButtonText)
        {
            m_BtnSelectItemsToDelete.Text = ButtonText;
        }
        public void SetButton2Display(bool bShow)
        {
            m_BtnSelectItemsToDelete.Visible = bShow;
        }

        /// <summary>
        /// Returns the grid's row count as text, so an empty grid gives "0".
        /// </summary>
        public String GetCount()
        {
            return m_DataGridView.Rows.Count.ToString();
        }

        /// <summary>
        /// A later LoadData replaces the source object, so a filter set here does not carry over to
        /// the new source.
        /// </summary>
        public void SetFilter(string strFilter)
        {
            m_Source1.Filter = strFilter;
        }

        /// <summary>
        /// Binding happens between a started and a completed notification; when the source is new,
        /// the DataSourceChanged handler adds another started event during the assignment.
        /// </summary>
        public void LoadData(BindingSource bsOLBData)
        {
            OnUpdateStarted();
            
            m_Source1 = bsOLBData;
            m_DataGridView.DataSource = m_Source1; 

            OnUpdateCompleted();
        }

        /// <summary>
        /// This method and the two column setters below do nothing for a column name the grid does
        /// not have.
        /// </summary>
        public void HideTableColumn(string strColumnToHide)
        {
            if (m_DataGridView.Columns[strColumnToHide] != null)
            {
                m_DataGridView.Columns[strColumnToHide].Visible = false;
            }
        }

        public void SetTableColumnNumeric(string strColumnToSet)
        {
            if (m_DataGridView.Columns[strColumnToSet] != null)
            {
                m_DataGridView.Columns[strColumnToSet].ValueType=typeof(decimal);
            }
        }

        public void SetTableColumnRightJustified(string strColumnToSet)
        {
            if (m_DataGridView.Columns[strColumnToSet] != null)
            {
                m_DataGridView.Columns[strColumnToSet].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Only the current cell is cleared, and m_strTransactionID is left as it was, so a later
        /// Reset rebind can still reselect the old row.
        /// </summary>
        public void SelectNothing()
        {
            m_DataGridView.CurrentCell = null;
        }

        /// <summary>
        /// Returns the first selected row, or null. If no cell is current it selects row 0 first,
        /// so calling it on a non-empty grid with nothing current changes the selection.
        /// </summary>
        public DataGridViewRow GetSelectedRow()
        {
            DataGridViewRow dgvr = null;
            try
            {
                if (m_DataGridView != null && m_DataGridView.SelectedRows != null)
                {
                    if (m_DataGridView.CurrentCell == null)
                    {
                        SelectFirstRow();
                    }

                    if (m_DataGridView.SelectedRows.Count > 0)
                    {
                        dgvr = m_DataGridView.SelectedRows[0];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return dgvr;
        }

        /// <summary>
        /// A null Rows collection counts the same as zero rows.
        /// </summary>
        public bool IsEmpty()
        {
            if ((m_DataGridView.Rows != null)
                && (m_DataGridView.Rows.Count > 0))
            {
                return false;
            }
            return true;
        }

        public bool HasRow(string strOLBTxnID)
        {
            if (FindRow(strOLBTxnID) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null or empty ID clears the selection and the remembered ID. An ID that matches no row
        /// does the same, because FindRow returns null and DoSelectRow treats null as a request to
        /// clear.
        /// </summary>
        public void SetSelectedRow(string strOLBTxnID)
        {
            try
            {
                if (string.IsNullOrEmpty(strOLBTxnID))
                {
                    DoSelectRow(null);
                    return;
                }


                DataGridViewRow r = FindRow(strOLBTxnID);
                DoSelectRow(r);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// Compares the last recorded selection index with the current last index. With 5 rows the
        /// last index is 4, so the result is true only if index 4 was recorded. Before any
        /// selection (-1) it is true only for an empty grid.
        /// </summary>
        public bool PreviousItemWasLastRow()
        {
            bool result = false;

            // Previous index is saved
            int nCurrentLastRow = m_DataGridView.Rows.Count-1;
            if (nCurrentLastRow == m_PreviousIndex)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Selects index Count - 1, for example row 9 of a 10-row grid; an empty grid clears the
        /// selection instead.
        /// </summary>
        public void SelectLastRow()
        {
            if (this.IsEmpty())
            {
                DoSelectRow(null);
                return;
            }

            int nLastRow = m_DataGridView.Rows.Count - 1;
            DoSelectRow(m_DataGridView.Rows[nLastRow]);
        }

        /// <summary>
        /// All selection changes go through here. For null, the current cell and the remembered ID
        /// are cleared. Otherwise the row is marked selected, its first cell becomes current (which
        /// scrolls it into view), and its ID text is remembered.
        /// </summary>
        private void DoSelectRow(DataGridViewRow r)
        {
            try
            {
                if (r == null)
                {
                    m_DataGridView.CurrentCell = null;
                    m_strTransactionID = "";
                    return;
                }

                r.Selected = true;
                m_DataGridView.CurrentCell = r.Cells[0];

                m_strTransactionID = r.Cells["ID"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the first row whose ID cell text matches the argument by an ordinal,
        /// case-sensitive string compare, and otherwise null; an exception during the scan is shown
        /// and also yields null.
        /// </summary>
        private DataGridViewRow FindRow(string strOLBTxnID)
        {
            try
            {
                foreach (DataGridViewRow r in m_DataGridView.Rows)
                {
                    if (r.Cells["ID"].Value.ToString() == strOLBTxnID)
                    {
                        return r;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns the ID of the row right after the match, in current display order, and an empty
        /// string when the match is the last row or nothing matches. For rows A, B, C: A gives B
        /// and C gives "".
        /// </summary>
        public string FindOLBTxnIDForNextRow(string strOLBTxnID)
        {

            string strFoundID = "";
            bool bFoundStartRow = false;
            try
            {
                foreach (DataGridViewRow r in m_DataGridView.Rows)
                {
                    if (bFoundStartRow)
                    {
                        strFoundID = r.Cells["ID"].Value.ToString();
                        return strFoundID;
                    }

                    if (r.Cells["ID"].Value.ToString() == strOLBTxnID)
                    {
                        bFoundStartRow = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return strFoundID;
        }

        /// <summary>
        /// Unlike the column setters above, this throws when the column name is absent, because the
        /// indexer returns null.
        /// </summary>
        public void ResizeTableColumns(string strColumnName, int nSize)
        {
            m_DataGridView.Columns[strColumnName].Width = nSize;
        }

        private void dataGridView1_Rows_CollectionChanged(object sender,
            System.ComponentModel.CollectionChangeEventArgs e)
        {
            OnUpdateStarted();
        }

        /// <summary>
        /// Ignored until a data source is set, so no selection changes reach RowSelectionChanged
        /// while the grid is unbound.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (m_DataGridView.DataSource != null
                && m_DataGridView.Rows != null)
            {
                if (m_DataGridView.SelectedRows.Count > 0)
                {
                    m_PreviousIndex = m_DataGridView.SelectedRows[0].Index;
                }

                OnRowSelectionChanged();
            }
        }

        private void BtnClickedDelete(object sender, EventArgs e)
        {
            OnDeleteButtonClicked();
        }

        private void BtnClickedAcceptAll(object sender, EventArgs e)
        {
            OnAcceptAllButtonClicked();
        }

        public void ConfigureTable(System.Xml.XPath.XPathNodeIterator nodes)
        {
            OLBUIUtility.ConfigureTable(nodes, m_DataGridView);
        }

        /// <summary>
        /// Relabels the Payment and Deposit headers for two account types matched by exact string;
        /// any other type leaves the headers as they are.
        /// </summary>
        public void ChangeColumnHeaderText(string strQBAccountType)
        {
            if ("Credit Card" == strQBAccountType)
            {
                OLBUIUtility.ChangeColumnHeaderText(m_DataGridView, "Payment", "Chrg");
                OLBUIUtility.ChangeColumnHeaderText(m_DataGridView, "Deposit", "Pmt");
            }
            else if ("Other Current Liabilities" == strQBAccountType)
            {
                OLBUIUtility.ChangeColumnHeaderText(m_DataGridView, "Payment", "Inc");
                OLBUIUtility.ChangeColumnHeaderText(m_DataGridView, "Deposit", "Dec");
            }
        }

        public delegate void UpdateCompletedDataHandler();
        public event UpdateCompletedDataHandler m_FuncUpdateCompleted;
        protected virtual void OnUpdateCompleted()
        {
            if (m_FuncUpdateCompleted != null)
            {
                m_FuncUpdateCompleted();
            }
        }

        public delegate void UpdateStartDataHandler();
        public event UpdateStartDataHandler m_FuncUpdateStarted;
        /// <summary>
        /// The started event is raised from more places than the completed one (row changes, data
        /// source change, LoadData, sorts, rebind reselection, grid processing), so the two counts
        /// need not match.
        /// </summary>
        protected virtual void OnUpdateStarted()
        {
            if (m_FuncUpdateStarted != null)
            {
                m_FuncUpdateStarted();
            }
        }

        /// <summary>
        /// Only presses on the header row (RowIndex -1) are handled. If no cell is current, row 0
        /// is selected; then the selected row's ID is recorded, or cleared when nothing is
        /// selected.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                try
                {
                    if (m_DataGridView.CurrentCell == null)
                    {
                        SelectFirstRow();
                    }

                    if (m_DataGridView.SelectedRows.Count > 0)
                    {
                        m_strTransactionID = m_DataGridView.SelectedRows[0].Cells["ID"].Value.ToString();
                    }
                    else
                    {
                        m_strTransactionID = "";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // The queued delegate reads m_strTransactionID when it runs, not now, so a
                // selection change in between decides which row is restored; if that row is gone,
                // SetSelectedRow clears the selection.
                if (!String.IsNullOrEmpty(m_strTransactionID))
                {
                    switch (e.ListChangedType)
                    {
                        case ListChangedType.Reset:

                            // Reselect the row after the grid has finished rebinding, on the thread that created it.
                            m_DataGridView.BeginInvoke(new MethodInvoker(
                                delegate()
                                {
                                    OnUpdateStarted();

                                    SetSelectedRow(m_strTransactionID);
                                    OnUpdateCompleted();
                                }));

                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Selects row 0 in current display order; an empty grid clears the selection and the
        /// remembered ID.
        /// </summary>
        public void SelectFirstRow()
        {
            if (this.IsEmpty())
            {
                DoSelectRow(null);
                return;
            }
            DoSelectRow(m_DataGridView.Rows[0]);
        }

        public delegate void RowLeaveHandler();
        public event RowLeaveHandler RowLeave;
        protected void dataGridView1_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (RowLeave != null) RowLeave();
        }

        /// <summary>
        /// After a sort, the key is read back from the grid and reselected, so the same record
        /// stays selected at its new position; a null or empty key clears the selection.
        /// </summary>
        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            OnUpdateStarted();

            m_strTransactionID = m_DataGridView.GetCurrentlySelectedRowPrimaryKeyValue();
            
            SetSelectedRow(m_strTransactionID);

            OnUpdateCompleted();
        }

        /// <summary>
        /// Fires when a new source is assigned, so a LoadData with a new source raises started
        /// twice before its single completed.
        /// </summary>
        private void dataGridView1_DataSourceChanged(object sender, EventArgs e)
        {
            OnUpdateStarted();
        }

        /// <summary>
        /// Draws two 2-pixel lines on the control's own surface, above and below panel1, each time
        /// the grid paints. With the designer layout (panel1 at 4,6, size 341x143) the top line
        /// runs at y=2 and the bottom at y=154, from x=4 to x=343.
        /// </summary>
        private void m_DataGridView_Paint(object sender, PaintEventArgs e)
        {
            Pen p;
            Color c;
            c = Color.FromArgb(156, 187, 203);
            p = new Pen(c, 2);
            Graphics g;
            g = this.CreateGraphics();
            try
            {
                g.DrawLine(p, panel1.Location.X, (panel1.Location.Y - m_TopLineAdjustment), panel1.Width + 2, (panel1.Location.Y - m_TopLineAdjustment));
                g.DrawLine(p, panel1.Location.X, panel1.Height + m_BottomLineAdjustment, panel1.Width + 2, panel1.Height + m_BottomLineAdjustment);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            p.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Keeps both buttons 35 pixels above the bottom edge, near one quarter and three quarters
        /// of the width; both X values use the delete button's width. For width 350 and button
        /// width 123: left X = 87 - 30 - 10 = 47, right X = 262 - 92 + 10 = 180.
        /// </summary>
        private void OLBFIDataTable_Resize(object sender, EventArgs e)
        {
            Point locationPoint = new Point(0, 0);
            locationPoint.Y = this.Height - 35;
            locationPoint.X = ((this.Width / 4) - (m_BtnSelectItemsToDelete.Width / 4) - 10);
            m_BtnAddMultiple.Location = locationPoint;

            locationPoint.Y = this.Height - 35;
            locationPoint.X = (((this.Width * 3) / 4) - ((m_BtnSelectItemsToDelete.Width * 3) / 4) + 10);
            m_BtnSelectItemsToDelete.Location = locationPoint;

            // Repaints at once so the border lines from the Paint handler follow the new size.
            this.Refresh();
        }

        /// <summary>
        /// Turns the grid's true/false processing callback into the started and completed
        /// notifications.
        /// </summary>
        private void GridInternalProcessingHandler(bool bStarted)
        {
            if (bStarted)
            {
                // Call the OnUpdateStarted method to raise the event.
                OnUpdateStarted();
            }
            else
            {
                // Call the OnUpdateCompleted method to raise the event.
                OnUpdateCompleted();
            }
        }
    }
}
