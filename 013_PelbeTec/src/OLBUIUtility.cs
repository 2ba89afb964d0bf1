using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace PelbeTec
{
    /// <summary>
    /// Helpers shared by the workflow panes: the host's list columns, dates, XML text, combo boxes
    /// filled from the host's lists, and grids configured from the host's column dictionaries.
    /// </summary>
    public static class OLBUIUtility
    {
        private static string m_strThisAccountLongName = "";

        /// <summary>
        /// Escapes the five XML special characters so the text can stand inside an element; null
        /// stays null.
        /// </summary>
        public static string SpecialXMLencode(string strText)
        {
            if (strText == null)
            {
                return null;
            }
            return strText.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                          .Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>
        /// Reads the host's MM-dd-yyyy dates, and any other date form of the invariant culture;
        /// no date is today.
        /// </summary>
        public static DateTime GetDateTime(string strDate)
        {
            if (string.IsNullOrEmpty(strDate))
            {
                return DateTime.Today;
            }
            DateTime date;
            if (DateTime.TryParseExact(strDate, new[] { "MM-dd-yyyy", "M-d-yyyy", "MM/dd/yyyy", "yyyy-MM-dd" },
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return DateTime.Parse(strDate, CultureInfo.InvariantCulture);
        }

        public static DataTable CreateTable(DataView dataView)
        {
            return dataView.ToTable();
        }

        public static string GetDataSourceColumnName()
        {
            return "Name";
        }

        public static string GetDataSourceColumnLongName()
        {
            return "LongName";
        }

        /// <summary>
        /// The online banking account the workflow works on; its own lists never offer it as the
        /// other side of a transaction.
        /// </summary>
        public static string GetThisAccountLongName()
        {
            return m_strThisAccountLongName;
        }

        public static void SetThisAccountLongName(string strLongName)
        {
            m_strThisAccountLongName = strLongName ?? "";
        }

        public static bool IsEditingControl(Control ctrl)
        {
            return ctrl is IDataGridViewEditingControl;
        }

        public static void InitializeComboBox(DataView dataView, ComboBoxQB comboBox)
        {
            comboBox.SetDataSource(CreateTable(dataView), GetDataSourceColumnLongName());
        }

        /// <summary>
        /// Gives a grid's combo column its list; a grid that keeps its lists by column also keeps
        /// it when the column does not exist, so the names can still be looked up.
        /// </summary>
        public static void InitializeGridComboBox(DataGridView dgv, DataView dataView, string strColumnName, string strDisplayMember)
        {
            DataTable table = CreateTable(dataView);
            DataGridViewQBEntry qbEntry = dgv as DataGridViewQBEntry;
            if (qbEntry != null)
            {
                qbEntry.SetComboBoxDataTable(strColumnName, table);
            }
            DataGridViewColumnComboBoxQB column = dgv.Columns[strColumnName] as DataGridViewColumnComboBoxQB;
            if (column != null)
            {
                column.DataTable = table;
                column.DisplayMember = string.IsNullOrEmpty(strDisplayMember) ? GetDataSourceColumnLongName() : strDisplayMember;
            }
        }

        /// <summary>
        /// Selects the list entry whose long name is strValue; false when there is none. An empty
        /// value clears the box and counts as found.
        /// </summary>
        public static bool SetComboBoxValue(ComboBoxQB comboBox, string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
            {
                comboBox.SelectedIndex = -1;
                comboBox.SetFormattedText("");
                return true;
            }
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (strValue.Equals(comboBox.GetItemText(comboBox.Items[i]).Trim()))
                {
                    comboBox.SelectedIndex = i;
                    comboBox.SetFormattedText(strValue);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies a column dictionary: each node names a column (Name) and may give its Header,
        /// Width (its share of a filling grid) and Visible; columns the dictionary does not name
        /// are hidden.
        /// </summary>
        public static void ConfigureTable(XPathNodeIterator nodes, DataGridView dgv)
        {
            if (nodes == null)
            {
                return;
            }
            HashSet<string> named = new HashSet<string>();
            foreach (XPathNavigator node in nodes)
            {
                string strName = Child(node, "Name");
                DataGridViewColumn column = dgv.Columns[strName];
                if (column == null)
                {
                    continue;
                }
                named.Add(strName);
                string strHeader = Child(node, "Header");
                if (strHeader != null)
                {
                    column.HeaderText = strHeader;
                }
                int nWidth;
                if (int.TryParse(Child(node, "Width"), out nWidth))
                {
                    column.FillWeight = nWidth;
                }
                column.Visible = Child(node, "Visible") != "false";
            }
            if (named.Count > 0)
            {
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (!named.Contains(column.Name))
                    {
                        column.Visible = false;
                        column.FillWeight = 1;
                    }
                }
            }
            RefreshColumnFill(dgv);
        }

        /// <summary>
        /// A grid's shown columns in display order, as its column collection's GetFirstColumn and
        /// GetLastColumn walk them (Mono's collection answers those with null).
        /// </summary>
        public static DataGridViewColumn[] GetVisibleColumns(DataGridView dgv)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (column.Visible)
                {
                    columns.Add(column);
                }
            }
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return columns.ToArray();
        }

        /// <summary>
        /// Shares a filling grid's width out among its shown columns by their fill weights, as
        /// the grid does itself where it keeps the columns sized.
        /// </summary>
        public static void RefreshColumnFill(DataGridView dgv)
        {
            if (dgv.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
            {
                return;
            }
            float fTotalWeight = 0;
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                fTotalWeight += column.Visible ? column.FillWeight : 0;
            }
            int nAvailable = dgv.ClientSize.Width - 2 - (dgv.RowHeadersVisible ? dgv.RowHeadersWidth : 0);
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (column.Visible && fTotalWeight > 0)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    column.Width = Math.Max(column.MinimumWidth, (int)(nAvailable * column.FillWeight / fTotalWeight));
                }
            }
        }

        private static string Child(XPathNavigator node, string strName)
        {
            XPathNavigator child = node.SelectSingleNode(strName);
            return child == null ? null : child.Value;
        }

        public static void ChangeColumnHeaderText(DataGridView dgv, string strColumnName, string strHeaderText)
        {
            if (dgv.Columns[strColumnName] != null)
            {
                dgv.Columns[strColumnName].HeaderText = strHeaderText;
            }
        }

        /// <summary>
        /// Keeps exactly one blank line at the end of a split grid, so there is always a line to
        /// type the next split into.
        /// </summary>
        public static void MaintainGridRows(DataGridView dgv)
        {
            if (dgv.IsCurrentCellInEditMode)
            {
                return;
            }
            int nCount = dgv.Rows.Count;
            if (nCount == 0 || !IsRowBlank(dgv.Rows[nCount - 1]))
            {
                dgv.Rows.Add(1);
                return;
            }
            while (nCount > 1 && IsRowBlank(dgv.Rows[nCount - 2]) && dgv.CurrentCell?.RowIndex != nCount - 2)
            {
                dgv.Rows.RemoveAt(nCount - 2);
                nCount--;
            }
        }

        private static bool IsRowBlank(DataGridViewRow row)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.ValueType != typeof(bool) && cell.Value != null && cell.Value.ToString().Length > 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsXMLInvalidCharacterException(Exception e)
        {
            return e is XmlException || (e.InnerException != null && e.InnerException is XmlException);
        }
    }
}
