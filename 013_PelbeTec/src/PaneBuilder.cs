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

        public static Label AddLabel(Control parent, string strText, int x, int y, int nWidth, bool bCaption)
        {
            Label label = new Label();
            label.AutoSize = false;
            label.BackColor = Color.Transparent;
            label.Font = bCaption ? CaptionFont : PaneFont;
            label.Text = strText;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return Add(parent, label, x, y, nWidth);
        }

        public static T Add<T>(Control parent, T control, int x, int y, int nWidth) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = nWidth;
            if (!(control is DataGridView))
            {
                control.Height = 21;
            }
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
            grid.Height = nHeight;
            return Add(parent, grid, x, y, nWidth);
        }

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
