/*
 * Replaces the grid's built-in header sorting with its own Sort override. A column registered with
 * a type through AddCustomSortColumnInfo is compared as that type, and every other column as text.
 * A grid bound to a DataView, directly or through a BindingSource, is sorted by setting the view's
 * Sort string; for typed columns the sort runs on a hidden SortKey_ column filled with converted
 * values. Rows held by the grid itself are ordered by RowComparer. Each Sort records the column
 * and direction, resets the header glyphs, stores the selected row's key first, and raises
 * m_FuncInternalProcessing with true before the sort and false after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Grid that sorts dates and amounts by value rather than as text, keeps the selected row
    /// (by its primary key column) across a sort, and can put back a saved sort order after its
    /// rows were reloaded.
    /// </summary>
    public class DataGridViewCustomSort : DataGridView
    {
        public delegate void InternalProcessingHandler(bool bStarted);
        /// <summary>
        /// Raised with true at the start and false at the end of every Sort call.
        /// </summary>
        public event InternalProcessingHandler m_FuncInternalProcessing;

        /// <summary>
        /// Any column whose name starts with this prefix is treated as a sort key and hidden when
        /// added.
        /// </summary>
        private const string SortKeyPrefix = "SortKey_";
        /// <summary>
        /// Column name to the type its values are compared as; names not listed sort as text.
        /// </summary>
        private readonly Dictionary<string, Type> m_CustomSortColumns = new Dictionary<string, Type>();
        private string m_strPrimaryKeyColumnName = "";
        /// <summary>
        /// Overwritten at the start of each Sort, with "" when no key can be read.
        /// </summary>
        private string m_strSelectedKeyBeforeSort = "";
        private DataGridViewColumn m_SortColumn;
        private ListSortDirection m_SortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// A name rather than the column object, so the saved order still applies to a column with
        /// that name after the columns are rebuilt; null means there is nothing to restore.
        /// </summary>
        private string m_strSavedSortColumnName;
        private ListSortDirection m_SavedSortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Entered with no current cell, the grid makes its first shown cell current, as the
        /// Windows grid does (Mono's leaves none).
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            DataGridViewColumn[] columns = OLBUIUtility.GetVisibleColumns(this);
            // Needs at least one row and one visible column; otherwise the current cell stays
            // unset.
            if (CurrentCell == null && Rows.Count > 0 && columns.Length > 0)
            {
                CurrentCell = Rows[0].Cells[columns[0].Index];
            }
        }

        public void SetPrimaryKeyColumnName(string strColumnName)
        {
            m_strPrimaryKeyColumnName = strColumnName;
        }

        public void AddCustomSortColumnInfo(string strColumnName, Type type)
        {
            // Registering the same name again replaces its type.
            m_CustomSortColumns[strColumnName] = type;
        }

        public DataGridViewColumn GetCurrentSortColumn()
        {
            return m_SortColumn;
        }

        public ListSortDirection GetCurrentSortDirection()
        {
            return m_SortDirection;
        }

        /// <summary>
        /// The primary key of the row that was selected when the last sort started.
        /// </summary>
        public string GetCurrentlySelectedRowPrimaryKeyValue()
        {
            return m_strSelectedKeyBeforeSort;
        }

        public void SaveSortOrder()
        {
            m_strSavedSortColumnName = m_SortColumn == null ? null : m_SortColumn.Name;
            m_SavedSortDirection = m_SortDirection;
        }

        public void RestoreSortOrder()
        {
            // Does nothing when no order was saved or when no column of that name exists now; the
            // string indexer returns null for a missing name.
            if (m_strSavedSortColumnName != null && Columns[m_strSavedSortColumnName] != null)
            {
                Sort(Columns[m_strSavedSortColumnName], m_SavedSortDirection);
            }
        }

        /// <summary>
        /// Sorts rows just loaded as the grid was last sorted.
        /// </summary>
        public void ReapplySort()
        {
            // Skipped when the grid was never sorted, and also for zero or one row, since there is
            // nothing to reorder.
            if (m_SortColumn != null && Rows.Count > 1)
            {
                Sort(m_SortColumn, m_SortDirection);
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            if (e.Column.Name.StartsWith(SortKeyPrefix, StringComparison.Ordinal))
            {
                // A FillWeight of 1 keeps the hidden key column's share of the width in Fill mode
                // as small as possible.
                e.Column.Visible = false;
                e.Column.FillWeight = 1;
            }
            else if (e.Column.SortMode == DataGridViewColumnSortMode.Automatic)
            {
                // Programmatic stops the grid from sorting itself on a header click, so
                // OnColumnHeaderMouseClick can route the click through this class's Sort.
                // NotSortable columns are left as they are.
                e.Column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            base.OnColumnAdded(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)
            {
                OLBUIUtility.RefreshColumnFill(this);
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // A click on the row header corner has index -1 and is not sorted.
            DataGridViewColumn column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex] : null;
            if (e.Button == MouseButtons.Left && column != null && column.SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // Clicking the ascending sort column again sorts it descending; any other click
                // sorts ascending. For example, a first click on Date gives ascending, a second
                // gives descending, and a third gives ascending again.
                bool bSameColumnAscending = column == m_SortColumn && m_SortDirection == ListSortDirection.Ascending;
                Sort(column, bSameColumnAscending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// A bound table sorts on a hidden typed copy of a date or amount column; rows held by the
        /// grid itself are compared by the typed value.
        /// </summary>
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            if (m_FuncInternalProcessing != null)
            {
                m_FuncInternalProcessing(true);
            }
            // Read before the rows move, while the selection still refers to the row the user
            // chose.
            m_strSelectedKeyBeforeSort = GetSelectedPrimaryKey();
            Type type;
            // TryGetValue leaves type null for an unregistered column, which selects a plain text
            // sort.
            m_CustomSortColumns.TryGetValue(dataGridViewColumn.Name, out type);
            DataView view = GetBoundView();
            if (view != null)
            {
                // DataPropertyName is the bound table's column, which can differ from the grid
                // column's Name.
                string strSortColumn = dataGridViewColumn.DataPropertyName;
                if (type != null)
                {
                    // For example, a column bound to "Amount" sorts on "SortKey_Amount", whose
                    // decimal values put 25 before 100.
                    strSortColumn = AddSortKeyColumn(view.Table, strSortColumn, type);
                }
                view.Sort = strSortColumn + (direction == ListSortDirection.Ascending ? " ASC" : " DESC");
            }
            else
            {
                // Unbound rows are ordered by the comparer, which reads each row's cell at this
                // column index.
                base.Sort(new RowComparer(dataGridViewColumn.Index, type, direction));
            }
            foreach (DataGridViewColumn column in Columns)
            {
                // Every glyph is cleared so that only the newly sorted column shows one.
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            dataGridViewColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            m_SortColumn = dataGridViewColumn;
            m_SortDirection = direction;
            // Raises Sorted itself, because this override does not call the base column sort that
            // would raise it.
            OnSorted(EventArgs.Empty);
            if (m_FuncInternalProcessing != null)
            {
                m_FuncInternalProcessing(false);
            }
        }

        private string GetSelectedPrimaryKey()
        {
            // Returns "" when no whole row is selected, no key column name was set, or the grid
            // has no column of that name.
            if (SelectedRows.Count == 0 || m_strPrimaryKeyColumnName.Length == 0 || Columns[m_strPrimaryKeyColumnName] == null)
            {
                return "";
            }
            object value = SelectedRows[0].Cells[m_strPrimaryKeyColumnName].Value;
            return value == null ? "" : value.ToString();
        }

        private DataView GetBoundView()
        {
            BindingSource bindingSource = DataSource as BindingSource;
            // Only a DataView, given directly or as a BindingSource's list, takes the view path of
            // Sort.
            object source = bindingSource != null ? bindingSource.List : DataSource;
            return source as DataView;
        }

        private static string AddSortKeyColumn(DataTable table, string strColumnName, Type type)
        {
            string strKeyColumn = SortKeyPrefix + strColumnName;
            // The key column is added once and reused, but its values are refilled on every sort
            // so they follow edits to the source column.
            if (!table.Columns.Contains(strKeyColumn))
            {
                table.Columns.Add(strKeyColumn, type);
            }
            foreach (DataRow row in table.Rows)
            {
                // A deleted row's values cannot be read or written, so it is skipped.
                if (row.RowState != DataRowState.Deleted)
                {
                    // A value that is empty or cannot be converted becomes DBNull.
                    row[strKeyColumn] = ToTyped(row[strColumnName], type) ?? (object)DBNull.Value;
                }
            }
            return strKeyColumn;
        }

        private static object ToTyped(object value, Type type)
        {
            // Strips dollar signs and thousands separators; for example, "$1,234.50" becomes
            // "1234.50", which converts to 1234.50.
            string strText = value == null ? "" : value.ToString().Replace("$", "").Replace(",", "").Trim();
            if (strText.Length == 0)
            {
                return null;
            }
            try
            {
                if (type == typeof(DateTime))
                {
                    return OLBUIUtility.GetDateTime(strText);
                }
                // Converts with the invariant culture. Only FormatException is turned into null;
                // any other exception from the conversion propagates to the caller.
                return Convert.ChangeType(strText, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private class RowComparer : IComparer
        {
            private readonly int m_nColumnIndex;
            private readonly Type m_Type;
            private readonly int m_nSign;

            public RowComparer(int nColumnIndex, Type type, ListSortDirection direction)
            {
                m_nColumnIndex = nColumnIndex;
                m_Type = type;
                // The sign is applied to every result, so -1 turns the ascending order into
                // descending.
                m_nSign = direction == ListSortDirection.Ascending ? 1 : -1;
            }

            public int Compare(object x, object y)
            {
                object a = ((DataGridViewRow)x).Cells[m_nColumnIndex].Value;
                object b = ((DataGridViewRow)y).Cells[m_nColumnIndex].Value;
                if (m_Type != null)
                {
                    a = ToTyped(a, m_Type);
                    b = ToTyped(b, m_Type);
                }
                else
                {
                    // Untyped cells compare as their text, with null read as "".
                    a = a == null ? "" : a.ToString();
                    b = b == null ? "" : b.ToString();
                }
                if (a == null || b == null)
                {
                    // Puts empty or unconvertible values first when ascending. For example, a null
                    // a against a value b gives 1 * (0 - 1) = -1, and two nulls give 0.
                    return m_nSign * ((a == null ? 0 : 1) - (b == null ? 0 : 1));
                }
                // Comparer.DefaultInvariant compares the two values through IComparable, using the
                // invariant culture for strings.
                return m_nSign * Comparer.DefaultInvariant.Compare(a, b);
            }
        }
    }
}
