using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// A right-hand pane whose text inputs tell the owner when text is selected and when an input
    /// that can take a paste gets or loses focus.
    /// </summary>
    public class PastablePane : UserControl
    {
        public event TextSelectedHandler TextSelected;
        public event TextUnSelectedHandler TextUnSelected;
        public event PastableComponentEnterHandler PastableComponentEnter;
        public event PastableComponentLeaveHandler PastableComponentLeave;

        protected void HookClipboardNotifications(ClipboardNotificationTextBox textBox)
        {
            textBox.TextSelected += OnTextSelected;
            textBox.TextUnSelected += OnTextUnSelected;
            textBox.PastableComponentEnter += OnPastableComponentEnter;
            textBox.PastableComponentLeave += OnPastableComponentLeave;
        }

        protected void HookClipboardNotifications(ClipboardNotificationComboBox comboBox)
        {
            comboBox.TextSelected += OnTextSelected;
            comboBox.TextUnSelected += OnTextUnSelected;
            comboBox.PastableComponentEnter += OnPastableComponentEnter;
            comboBox.PastableComponentLeave += OnPastableComponentLeave;
        }

        protected void HookClipboardNotifications(DataGridViewQBEntry grid)
        {
            grid.TextSelectedHandler = OnTextSelected;
            grid.TextUnSelectedHandler = OnTextUnSelected;
            grid.PastableComponentEnterHandler = OnPastableComponentEnter;
            grid.PastableComponentLeaveHandler = OnPastableComponentLeave;
        }

        private void OnTextSelected() { if (TextSelected != null) TextSelected(); }
        private void OnTextUnSelected() { if (TextUnSelected != null) TextUnSelected(); }
        private void OnPastableComponentEnter() { if (PastableComponentEnter != null) PastableComponentEnter(); }
        private void OnPastableComponentLeave() { if (PastableComponentLeave != null) PastableComponentLeave(); }

        /// <summary>
        /// Adds the amounts of a grid column, over the rows whose check column is ticked when one
        /// is named; text that is no amount counts as zero.
        /// </summary>
        protected static decimal SumColumn(DataGridView grid, string strAmountColumn, string strCheckColumn)
        {
            decimal total = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (strCheckColumn != null && !true.Equals(row.Cells[strCheckColumn].Value))
                {
                    continue;
                }
                decimal amount;
                object value = row.Cells[strAmountColumn].Value;
                if (value != null && decimal.TryParse(value.ToString().Replace("$", "").Replace(",", ""),
                    System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out amount))
                {
                    total += amount;
                }
            }
            return total;
        }
    }
}
