using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane of a matched row: the register transaction it was matched to.
    /// </summary>
    public class MatchedTransaction : UserControl
    {
        private readonly Label m_LabelDate;
        private readonly Label m_LabelNumber;
        private readonly Label m_LabelPayee;
        private readonly Label m_LabelAccount;
        private readonly Label m_LabelType;
        private readonly Label m_LabelAmount;
        private readonly Label m_LabelMemo;

        public MatchedTransaction()
        {
            m_LabelDate = AddField("Date", 0);
            m_LabelNumber = AddField("Number", 1);
            m_LabelPayee = AddField("Payee", 2);
            m_LabelAccount = AddField("Account", 3);
            m_LabelType = AddField("Type", 4);
            m_LabelAmount = AddField("Amount", 5);
            m_LabelMemo = AddField("Memo", 6);
        }

        private Label AddField(string strCaption, int nLine)
        {
            return PaneBuilder.AddField(this, strCaption, 10, 6 + 16 * nLine, 80, PaneBuilder.NewLabel("", false), 440);
        }

        public string Date { get { return m_LabelDate.Text; } set { m_LabelDate.Text = value ?? ""; } }
        public string Number { get { return m_LabelNumber.Text; } set { m_LabelNumber.Text = value ?? ""; } }
        public string Payee { get { return m_LabelPayee.Text; } set { m_LabelPayee.Text = value ?? ""; } }
        public string Account { get { return m_LabelAccount.Text; } set { m_LabelAccount.Text = value ?? ""; } }
        public string Type { get { return m_LabelType.Text; } set { m_LabelType.Text = value ?? ""; } }
        public string Amount { get { return m_LabelAmount.Text; } set { m_LabelAmount.Text = value ?? ""; } }
        public string Memo { get { return m_LabelMemo.Text; } set { m_LabelMemo.Text = value ?? ""; } }
    }
}
