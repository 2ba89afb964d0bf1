/*
 * Builds pane controls in code with fixed fonts and sizes. NewLabel makes a label, Add places any
 * control at a given spot and width and puts it in its parent, and the other helpers all end in
 * Add. AddField puts a bold caption and a field on one line. AddGrid and AddColumn set up a grid,
 * and AddSelectGrid combines them into a tick-box grid whose ticks are committed as soon as they
 * change. The same two Font objects are assigned to every control built here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Lays out the controls of the right-hand panes in the style of the designer-made ones:
    /// Arial 8.25, caption labels beside their fields.
    /// </summary>
    internal static class PaneBuilder
    {
        public static readonly Font PaneFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
        public static readonly Font CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point);

        /// <summary>
        /// AutoSize is off so the width that Add sets is kept, and Add leaves a label's font alone,
        /// so the bold or regular choice made here stays.
        /// </summary>
        public static Label NewLabel(string strText, bool bCaption)
        {
            Label label = new Label();
            label.AutoSize = false;
            label.BackColor = Color.Transparent;
            label.Font = bCaption ? CaptionFont : PaneFont;
            label.Text = strText;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        public static Label AddLabel(Control parent, string strText, int x, int y, int nWidth, bool bCaption)
        {
            return Add(parent, NewLabel(strText, bCaption), x, y, nWidth);
        }

        /// <summary>
        /// A field with its caption to the left.
        /// </summary>
        public static T AddField<T>(Control parent, string strCaption, int x, int y, int nCaptionWidth, T field, int nFieldWidth) where T : Control
        {
            // The caption takes nCaptionWidth and the field starts 5 pixels after it: with x 10
            // and a caption width of 100, the field sits at 115.
            AddLabel(parent, strCaption, x, y, nCaptionWidth, true);
            return Add(parent, field, x + nCaptionWidth + 5, y, nFieldWidth);
        }

        /// <summary>
        /// A grid of rows to tick: Select{prefix}, the date, the given columns ("Name:Header", each
        /// name after the prefix), {prefix}Amount and a hidden {prefix}ID. A tick counts at once;
        /// dates and amounts sort by value.
        /// </summary>
        public static DataGridViewCustomSort AddSelectGrid(Control parent, Rectangle bounds, string strPrefix, string strDateColumn,
                                                           string strAmountHeader, params string[] columns)
        {
            DataGridViewCustomSort grid = AddGrid(parent, new DataGridViewCustomSort(), bounds.X, bounds.Y, bounds.Width, bounds.Height);
            grid.SetPrimaryKeyColumnName(strPrefix + "ID");
            grid.AddCustomSortColumnInfo(strDateColumn, typeof(System.DateTime));
            grid.AddCustomSortColumnInfo(strPrefix + "Amount", typeof(decimal));
            // Under Fill sizing, a weight of 15 against the default 100 keeps the tick column
            // narrow; it is the only column added as editable.
            AddColumn(grid, new DataGridViewCheckBoxColumn(), "Select" + strPrefix, "", false).FillWeight = 15;
            // The date column keeps the name it is given, without the prefix, so it matches the
            // sort info registered for it above.
            AddColumn(grid, new DataGridViewTextBoxColumn(), strDateColumn, "Date", true);
            foreach (string strColumn in columns)
            {
                // Each entry must hold a colon: with none, IndexOf gives -1 and Substring throws.
                // For prefix "Bill" and entry "Vendor:Payee", the column is named BillVendor with
                // header Payee.
                int nColon = strColumn.IndexOf(':');
                AddColumn(grid, new DataGridViewTextBoxColumn(), strPrefix + strColumn.Substring(0, nColon), strColumn.Substring(nColon + 1), true);
            }
            AddColumn(grid, new DataGridViewTextBoxColumn(), strPrefix + "Amount", strAmountHeader, true);
            // Hidden, but named prefix + "ID", the same name set as the primary key above.
            AddColumn(grid, new DataGridViewTextBoxColumn(), strPrefix + "ID", "", true).Visible = false;
            // Committing on every dirty change makes a tick take effect at once instead of when
            // the cell is left.
            grid.CurrentCellDirtyStateChanged += delegate { grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // Mono says a clicked tick is dirty before it changes it: the click commits it too.
            grid.CellContentClick += delegate { grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            return grid;
        }

        public static T Add<T>(Control parent, T control, int x, int y, int nWidth) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = nWidth;
            // Grids keep the height AddGrid set before this call; every other control is one
            // 21-pixel line.
            if (!(control is DataGridView))
            {
                control.Height = 21;
            }
            // Labels, including LinkLabel, which derives from Label, keep the font they already
            // have.
            if (!(control is Label))
            {
                control.Font = PaneFont;
            }
            parent.Controls.Add(control);
            return control;
        }

        public static T AddGrid<T>(Control parent, T grid, int x, int y, int nWidth, int nHeight) where T : DataGridView
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.FixedSingle;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Set here because Add leaves a DataGridView's height as it is.
            grid.Height = nHeight;
            return Add(parent, grid, x, y, nWidth);
        }

        /// <summary>
        /// Returns the column so callers can go on to set FillWeight or Visible on it.
        /// </summary>
        public static T AddColumn<T>(DataGridView grid, T column, string strName, string strHeader, bool bReadOnly) where T : DataGridViewColumn
        {
            column.Name = strName;
            column.HeaderText = strHeader;
            column.ReadOnly = bReadOnly;
            grid.Columns.Add(column);
            return column;
        }
    }
}
