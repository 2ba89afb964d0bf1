using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// The name and account combo box of the panes: lists one of the host's lists by long name,
    /// draws the "add new" entry and the workflow's own account apart, and tells its owner when
    /// its text was reset by the program rather than chosen by the user.
    /// </summary>
    public class ComboBoxQB : ClipboardNotificationComboBox
    {
        public delegate int D_GetComboBoxTopIndex();
        public delegate void D_TextProgrammaticallyChanged();

        public event D_TextProgrammaticallyChanged TextProgrammaticallyChanged;

        /// <summary>
        /// Raised, instead of a change of selection, when the user chooses the "add new" entry;
        /// the owner has the entry added and put in the box.
        /// </summary>
        public event EventHandler AddNewChosen;

        public D_GetComboBoxTopIndex FuncGetTopIndex { get; set; }

        /// <summary>
        /// Set when the user leaves the box with Tab (m_bBackwardTabbing with Shift+Tab); the owner
        /// clears it once it has moved on.
        /// </summary>
        public bool m_bUserTabbing;
        public bool m_bBackwardTabbing;

        private bool m_bInternalTextReset;
        private string m_strThisAccountName = "";

        public void SetDataSource(DataTable table, string strDisplayMember)
        {
            m_bInternalTextReset = true;
            DataSource = null;
            DisplayMember = strDisplayMember;
            ValueMember = strDisplayMember;
            DataSource = table;
            SelectedIndex = -1;
            Text = "";
            if (TextProgrammaticallyChanged != null)
            {
                TextProgrammaticallyChanged();
            }
        }

        public bool IsInternalTextReset()
        {
            return m_bInternalTextReset;
        }

        public string GetFormattedText()
        {
            return Text.Trim();
        }

        public void SetFormattedText(string strText)
        {
            m_bInternalTextReset = false;
            Text = strText;
        }

        public void SetThisAccountName(string strAccountName)
        {
            m_strThisAccountName = strAccountName ?? "";
        }

        private bool IsThisAccount(int nIndex)
        {
            return m_strThisAccountName.Length > 0 && nIndex >= 0 && nIndex < Items.Count
                && GetItemText(Items[nIndex]).Trim() == m_strThisAccountName;
        }

        private bool IsAddNew(int nIndex)
        {
            DataRowView row = nIndex >= 0 && nIndex < Items.Count ? Items[nIndex] as DataRowView : null;
            return row != null && row.Row.Table.Columns.Contains("Type") && row["Type"].ToString() == "AddNew";
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (IsAddNew(SelectedIndex) && AddNewChosen != null)
            {
                AddNewChosen(this, e);
                return;
            }
            // The workflow's own account cannot be the other side of its transactions.
            if (IsThisAccount(SelectedIndex))
            {
                SelectedIndex = -1;
            }
            m_bInternalTextReset = false;
            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>
        /// Text typed to the letter of an entry chooses that entry, as picking it from the list
        /// does; so does leaving the "add new" entry in the box, typed or reached by the keys.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            int nIndex = SelectedIndex < 0 && DataSource != null && GetFormattedText().Length > 0 ? FindStringExact(GetFormattedText()) : -1;
            if (IsAddNew(nIndex < 0 ? SelectedIndex : nIndex) && AddNewChosen != null)
            {
                AddNewChosen(this, e);
            }
            else if (nIndex >= 0 && !IsThisAccount(nIndex))
            {
                SelectedIndex = nIndex;
            }
            base.OnLeave(e);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            m_bInternalTextReset = false;
            base.OnTextUpdate(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Tab)
            {
                m_bUserTabbing = true;
                m_bBackwardTabbing = (keyData & Keys.Shift) == Keys.Shift;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = Font.Height + 2;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Color color = IsThisAccount(e.Index) ? SystemColors.GrayText : e.ForeColor;
                Font font = IsAddNew(e.Index) ? new Font(e.Font, FontStyle.Bold) : e.Font;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), font, e.Bounds, color,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                if (font != e.Font)
                {
                    font.Dispose();
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// A combo box cell of the split grids: its value is the chosen long name as text, edited in
    /// a ComboBoxQB that lists the column's list.
    /// </summary>
    public class ComboBoxQBCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(DataGridViewComboBoxQBEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(string); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewComboBoxQBEditingControl comboBox = DataGridView.EditingControl as DataGridViewComboBoxQBEditingControl;
            DataGridViewColumnComboBoxQB column = OwningColumn as DataGridViewColumnComboBoxQB;
            if (comboBox == null || column == null)
            {
                return;
            }
            DataTable table = column.DataTable;
            DataGridViewQBEntry qbEntry = DataGridView as DataGridViewQBEntry;
            if (qbEntry != null && qbEntry.GetComboBoxDataTable(column.Name) != null)
            {
                table = qbEntry.GetComboBoxView(column.Name);
            }
            if (table != null)
            {
                comboBox.SetDataSource(table, column.DisplayMember);
            }
            comboBox.SetFormattedText(initialFormattedValue as string ?? "");
            comboBox.EditingControlValueChanged = false;
        }
    }

    /// <summary>
    /// The ComboBoxQB that edits a ComboBoxQBCell.
    /// </summary>
    public class DataGridViewComboBoxQBEditingControl : ComboBoxQB, IDataGridViewEditingControl
    {
        public DataGridViewComboBoxQBEditingControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set { Text = value as string ?? ""; }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                SelectAll();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }

    /// <summary>
    /// A split-grid column of ComboBoxQB cells over one of the host's lists.
    /// </summary>
    public class DataGridViewColumnComboBoxQB : DataGridViewColumn
    {
        public DataGridViewColumnComboBoxQB()
            : base(new ComboBoxQBCell())
        {
            DisplayMember = OLBUIUtility.GetDataSourceColumnLongName();
        }

        public DataTable DataTable { get; set; }

        public string DisplayMember { get; set; }
    }

    /// <summary>
    /// A split-grid column of plain text cells.
    /// </summary>
    public class DataGridViewColumnTextBoxQB : DataGridViewTextBoxColumn
    {
    }

    /// <summary>
    /// A split-grid column of amounts, right aligned.
    /// </summary>
    public class DataGridViewColumnTextBoxQBAmount : DataGridViewColumnTextBoxQB
    {
        public DataGridViewColumnTextBoxQBAmount()
        {
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
    }
}
