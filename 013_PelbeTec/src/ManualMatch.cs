using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane that matches a downloaded row by hand to register transactions: the row,
    /// the register transactions to pick from, and the filters of that list.
    /// </summary>
    public class ManualMatch : UserControl
    {
        public delegate void GridSelectionChangedHandler();
        public delegate void ShowAllCheckBoxChangedHandler();
        public delegate void ThirtyDayCheckBoxChangedHandler();
        public event GridSelectionChangedHandler GridSelectionChanged;
        public event ShowAllCheckBoxChangedHandler ShowAllCheckBoxChanged;
        public event ThirtyDayCheckBoxChangedHandler ThirtyDayCheckBoxChanged;

        public DataGridViewCustomSort m_DataGridView;
        private readonly Label m_LabelDate;
        private readonly Label m_LabelNumber;
        private readonly Label m_LabelPayee;
        private readonly Label m_LabelPayment;
        private readonly Label m_LabelDeposit;
        private readonly CheckBox m_CheckBoxShowAll;
        private readonly CheckBox m_CheckBoxThirtyDay;

        public ManualMatch()
        {
            PaneBuilder.AddLabel(this, "Downloaded transaction", 10, 5, 300, true);
            m_LabelDate = PaneBuilder.AddLabel(this, "", 10, 25, 180, false);
            m_LabelNumber = PaneBuilder.AddLabel(this, "", 195, 25, 80, false);
            m_LabelPayee = PaneBuilder.AddLabel(this, "", 280, 25, 160, false);
            m_LabelPayment = PaneBuilder.AddLabel(this, "", 445, 25, 60, false);
            m_LabelDeposit = PaneBuilder.AddLabel(this, "", 510, 25, 60, false);
            m_CheckBoxShowAll = PaneBuilder.Add(this, new CheckBox(), 10, 50, 250);
            m_CheckBoxShowAll.Text = "Show all register transactions";
            m_CheckBoxShowAll.CheckedChanged += delegate { if (ShowAllCheckBoxChanged != null) ShowAllCheckBoxChanged(); };
            m_CheckBoxThirtyDay = PaneBuilder.Add(this, new CheckBox(), 270, 50, 250);
            m_CheckBoxThirtyDay.Text = "Only within 30 days of this date";
            m_CheckBoxThirtyDay.Checked = true;
            m_CheckBoxThirtyDay.CheckedChanged += delegate { if (ThirtyDayCheckBoxChanged != null) ThirtyDayCheckBoxChanged(); };

            m_DataGridView = PaneBuilder.AddSelectGrid(this, new System.Drawing.Rectangle(10, 80, 560, 340), "MM", "Date", "Amount",
                "Number:Number", "Payee:Payee", "Type:Type");
            m_DataGridView.CellValueChanged += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 0 && GridSelectionChanged != null) GridSelectionChanged();
            };
        }

        public string Date { get { return m_LabelDate.Text; } set { m_LabelDate.Text = value; } }
        public string Number { get { return m_LabelNumber.Text; } set { m_LabelNumber.Text = value; } }
        public string PayeeName { get { return m_LabelPayee.Text; } set { m_LabelPayee.Text = value; } }
        public string PaymentAmount { get { return m_LabelPayment.Text; } set { m_LabelPayment.Text = value; } }
        public string DepositAmount { get { return m_LabelDeposit.Text; } set { m_LabelDeposit.Text = value; } }

        public bool IsShowAllChecked() { return m_CheckBoxShowAll.Checked; }
        public bool IsThirtyDayChecked() { return m_CheckBoxThirtyDay.Checked; }

        /// <summary>
        /// Lists register transactions (ID, Date, Number, Name, Type, Amount), none ticked.
        /// </summary>
        public void LoadRegisterTransactions(DataTable transactions)
        {
            m_DataGridView.Rows.Clear();
            foreach (DataRow row in transactions.Rows)
            {
                m_DataGridView.Rows.Add(false, row["Date"], row["Number"], row["Name"], row["Type"], row["Amount"], row["ID"]);
            }
            m_DataGridView.ReapplySort();
        }

        public List<string> GetSelectedTransactionIDs()
        {
            List<string> ids = new List<string>();
            foreach (DataGridViewRow row in m_DataGridView.Rows)
            {
                if (true.Equals(row.Cells["SelectMM"].Value))
                {
                    ids.Add(row.Cells["MMID"].Value.ToString());
                }
            }
            return ids;
        }
    }
}
