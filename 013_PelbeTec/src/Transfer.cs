/*
 * Lays out four captioned text boxes, one per line, and exposes each box's text as a string
 * property. Setters switch the boxes to read-only, and only the two account boxes can be made
 * editable again.
 */
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane of a transfer between two of the company's accounts.
    /// </summary>
    public class Transfer : UserControl
    {
        public readonly ClipboardNotificationTextBox m_TextBoxDate;
        public readonly ClipboardNotificationTextBox m_TextBoxAmount;
        public readonly ClipboardNotificationTextBox m_TextBoxFromAccount;
        public readonly ClipboardNotificationTextBox m_TextBoxToAccount;

        public Transfer()
        {
            // The line numbers passed here set the layout order Date, From, To, Amount, at y 10,
            // 40, 70 and 100.
            m_TextBoxDate = AddField("Date", 0);
            m_TextBoxFromAccount = AddField("Transfer from", 1);
            m_TextBoxToAccount = AddField("Transfer to", 2);
            m_TextBoxAmount = AddField("Amount", 3);
        }

        private ClipboardNotificationTextBox AddField(string strCaption, int nLine)
        {
            // Each caption is 100 wide at x 10, and its box starts at x 115 and is 230 wide, so
            // every row ends at 345.
            return PaneBuilder.AddField(this, strCaption, 10, 10 + 30 * nLine, 100, new ClipboardNotificationTextBox(), 230);
        }

        /// <summary>
        /// Each property reads and writes the box's Text directly, with no parsing or checking of
        /// the value.
        /// </summary>
        public string Date { get { return m_TextBoxDate.Text; } set { m_TextBoxDate.Text = value; } }
        public string Amount { get { return m_TextBoxAmount.Text; } set { m_TextBoxAmount.Text = value; } }
        public string FromAccount { get { return m_TextBoxFromAccount.Text; } set { m_TextBoxFromAccount.Text = value; } }
        public string ToAccount { get { return m_TextBoxToAccount.Text; } set { m_TextBoxToAccount.Text = value; } }

        public void SetDateReadOnly() { m_TextBoxDate.ReadOnly = true; }
        public void SetAmountReadOnly() { m_TextBoxAmount.ReadOnly = true; }
        public void SetFromAccountReadOnly() { m_TextBoxFromAccount.ReadOnly = true; }
        public void SetFromAccountEditable() { m_TextBoxFromAccount.ReadOnly = false; }
        public void SetToAccountReadOnly() { m_TextBoxToAccount.ReadOnly = true; }
        public void SetToAccountEditable() { m_TextBoxToAccount.ReadOnly = false; }
    }
}
