/*
 * Lays out a bill payment pane in code at fixed coordinates through PaneBuilder. It holds the
 * vendor and A/P account combos, read-only labels for date, amount and downloaded name, number and
 * memo text boxes, a grid of bills and a total label. Combo commits, grid focus, Up and Down keys
 * and cell clicks are forwarded as events, and the owner reacts to them. LoadBills fills the grid
 * with unticked rows. Ticking a row fills its payment from what remains of the downloaded Amount,
 * and every cell change recomputes the total.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane of a bill payment: the vendor, the payables account, the vendor's open
    /// bills with the amount paid on each, and the payment's details.
    /// </summary>
    public class BillPaymentTable : PastablePane
    {
        public delegate void VendorComboBoxChangedHandler();
        public delegate void AccountComboBoxChangedHandler();
        public delegate void D_BillPaymentGridEnterHandler();
        public delegate void D_BillPaymentGridLeaveHandler();
        public delegate void D_BillPaymentGridArrowKeyDownHandler();
        public delegate void D_BillPaymentGridMouseCellClickedHandler(int nRowIndex, int nColIndex);
        /// <summary>
        /// Each event is raised only if a handler is attached; every raise point checks for null
        /// first.
        /// </summary>
        public event VendorComboBoxChangedHandler VendorComboBoxChanged;
        public event AccountComboBoxChangedHandler AccountComboBoxChanged;
        public event D_BillPaymentGridEnterHandler BillPaymentGridEnter;
        public event D_BillPaymentGridLeaveHandler BillPaymentGridLeave;
        public event D_BillPaymentGridArrowKeyDownHandler BillPaymentGridArrowKeyDown;
        public event D_BillPaymentGridMouseCellClickedHandler BillPaymentGridMouseCellClicked;

        /// <summary>
        /// These controls are public fields, so the owner reads and fills them directly.
        /// </summary>
        public DataGridViewCustomSort m_DataGridView;
        public ComboBoxQB m_ComboBoxVendor;
        public ComboBoxQB m_ComboBoxAccount;
        private readonly Label m_LabelDate;
        private readonly Label m_LabelAmount;
        private readonly Label m_LabelDownloadedName;
        private readonly Label m_LabelTotalPayment;
        public readonly ClipboardNotificationTextBox m_TextBoxNumber;
        public readonly ClipboardNotificationTextBox m_TextBoxMemo;

        public BillPaymentTable()
        {
            PaneBuilder.AddLabel(this, "Pay to", 10, 5, 80, true);
            m_ComboBoxVendor = PaneBuilder.Add(this, new ComboBoxQB(), 95, 5, 250);
            // OwnerDrawVariable makes the combo call its own measure and draw overrides for every
            // item.
            m_ComboBoxVendor.DrawMode = DrawMode.OwnerDrawVariable;
            // SelectionChangeCommitted fires for a choice the user makes, not when code sets
            // SelectedIndex, so loading a vendor in code does not raise VendorComboBoxChanged.
            m_ComboBoxVendor.SelectionChangeCommitted += delegate { if (VendorComboBoxChanged != null) VendorComboBoxChanged(); };
            HookClipboardNotifications(m_ComboBoxVendor);
            m_LabelDownloadedName = PaneBuilder.AddLabel(this, "", 95, 28, 250, false);
            PaneBuilder.AddLabel(this, "Date", 360, 5, 60, true);
            m_LabelDate = PaneBuilder.AddLabel(this, "", 425, 5, 120, false);
            PaneBuilder.AddLabel(this, "Amount", 360, 28, 60, true);
            m_LabelAmount = PaneBuilder.AddLabel(this, "", 425, 28, 120, false);
            PaneBuilder.AddLabel(this, "A/P Account", 10, 51, 80, true);
            m_ComboBoxAccount = PaneBuilder.Add(this, new ComboBoxQB(), 95, 51, 250);
            m_ComboBoxAccount.DrawMode = DrawMode.OwnerDrawVariable;
            m_ComboBoxAccount.SelectionChangeCommitted += delegate { if (AccountComboBoxChanged != null) AccountComboBoxChanged(); };
            HookClipboardNotifications(m_ComboBoxAccount);
            PaneBuilder.AddLabel(this, "Number", 360, 51, 60, true);
            m_TextBoxNumber = PaneBuilder.Add(this, new ClipboardNotificationTextBox(), 425, 51, 120);
            HookClipboardNotifications(m_TextBoxNumber);
            PaneBuilder.AddLabel(this, "Memo", 10, 76, 80, true);
            m_TextBoxMemo = PaneBuilder.Add(this, new ClipboardNotificationTextBox(), 95, 76, 450);
            HookClipboardNotifications(m_TextBoxMemo);

            m_DataGridView = PaneBuilder.AddGrid(this, new DataGridViewCustomSort(), 10, 105, 560, 250);
            // With BillID as the key, the grid can tell which bill was selected before a sort. The
            // BillID column itself is added hidden below.
            m_DataGridView.SetPrimaryKeyColumnName("BillID");
            // These two columns sort by value. For example, amounts "25.00" and "100.00" sort 25
            // before 100, whereas as text "100.00" would come first.
            m_DataGridView.AddCustomSortColumnInfo("BillDate", typeof(DateTime));
            m_DataGridView.AddCustomSortColumnInfo("BillAmountDue", typeof(decimal));
            // LoadBills adds cell values by position, so this column order (tick, date, number,
            // amount due, payment, ID) must match it. FillWeight 15 keeps the tick column narrow
            // next to the others.
            PaneBuilder.AddColumn(m_DataGridView, new DataGridViewCheckBoxColumn(), "SelectBill", "", false).FillWeight = 15;
            PaneBuilder.AddColumn(m_DataGridView, new DataGridViewTextBoxColumn(), "BillDate", "Date Due", true);
            PaneBuilder.AddColumn(m_DataGridView, new DataGridViewTextBoxColumn(), "BillNumber", "Ref. No.", true);
            PaneBuilder.AddColumn(m_DataGridView, new DataGridViewTextBoxColumn(), "BillAmountDue", "Amt. Due", true);
            // Only the tick and Payment columns are editable; a typed payment changes the total
            // through OnBillCellValueChanged.
            PaneBuilder.AddColumn(m_DataGridView, new DataGridViewColumnTextBoxQBAmount(), "BillPayment", "Payment", false);
            PaneBuilder.AddColumn(m_DataGridView, new DataGridViewTextBoxColumn(), "BillID", "", true).Visible = false;
            m_DataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            m_DataGridView.CurrentCellDirtyStateChanged += delegate
            {
                // A tick otherwise stays an uncommitted edit until the cell is left, so
                // CellValueChanged, and with it the payment fill, would wait until then.
                if (m_DataGridView.CurrentCell is DataGridViewCheckBoxCell) m_DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            // Mono says a clicked tick is dirty before it changes it: the click commits it too.
            m_DataGridView.CellContentClick += delegate
            {
                if (m_DataGridView.CurrentCell is DataGridViewCheckBoxCell) m_DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            m_DataGridView.CellValueChanged += OnBillCellValueChanged;
            m_DataGridView.Enter += delegate { if (BillPaymentGridEnter != null) BillPaymentGridEnter(); };
            m_DataGridView.Leave += delegate { if (BillPaymentGridLeave != null) BillPaymentGridLeave(); };
            m_DataGridView.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                // Only Up and Down raise the event; every other key passes through without
                // notifying the owner.
                if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && BillPaymentGridArrowKeyDown != null) BillPaymentGridArrowKeyDown();
            };
            m_DataGridView.CellMouseClick += delegate (object sender, DataGridViewCellMouseEventArgs e)
            {
                // The row and column indexes are passed on as received, including -1 for a header
                // click.
                if (BillPaymentGridMouseCellClicked != null) BillPaymentGridMouseCellClicked(e.RowIndex, e.ColumnIndex);
            };
            PaneBuilder.AddLabel(this, "Total Payment", 330, 360, 100, true);
            // The total shows 0.00 until bills are loaded and ticked.
            m_LabelTotalPayment = PaneBuilder.AddLabel(this, "0.00", 435, 360, 100, false);
        }

        /// <summary>
        /// These properties read and write the labels' and boxes' text directly. Amount is the
        /// string that ParseAmount reads when a payment is filled in.
        /// </summary>
        public string Date { get { return m_LabelDate.Text; } set { m_LabelDate.Text = value; } }
        public string Amount { get { return m_LabelAmount.Text; } set { m_LabelAmount.Text = value; } }
        public string DownloadedName { get { return m_LabelDownloadedName.Text; } set { m_LabelDownloadedName.Text = value; } }
        public string Number { get { return m_TextBoxNumber.Text; } set { m_TextBoxNumber.Text = value; } }
        public string Memo { get { return m_TextBoxMemo.Text; } set { m_TextBoxMemo.Text = value; } }
        public string TotalPayment { get { return m_LabelTotalPayment.Text; } set { m_LabelTotalPayment.Text = value; } }

        /// <summary>
        /// Lists open bills (ID, Date, Number, Amount), none ticked and nothing paid yet.
        /// </summary>
        public void LoadBills(DataTable bills)
        {
            // Clearing drops the earlier vendor's bills together with their ticks and payments.
            m_DataGridView.Rows.Clear();
            foreach (DataRow row in bills.Rows)
            {
                // The table must have columns Date, Number, Amount and ID; a missing name makes
                // the DataRow indexer throw. Payment starts as "", which ParseAmount reads as 0.
                m_DataGridView.Rows.Add(false, row["Date"], row["Number"], row["Amount"], "", row["ID"]);
            }
            // Keeps the column order the user last sorted by, if any, for the new rows.
            m_DataGridView.ReapplySort();
            UpdateTotalPayment();
        }

        /// <summary>
        /// Ticking a bill pays what is left of the downloaded amount on it, at most its amount due;
        /// clearing the tick clears the payment.
        /// </summary>
        private void OnBillCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A value change on a header cell has row index -1 and no bill row, so it is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = m_DataGridView.Rows[e.RowIndex];
            // Only the tick column fills or clears a payment; changes to any other column just
            // fall through to the total.
            if (m_DataGridView.Columns[e.ColumnIndex].Name == "SelectBill")
            {
                // true.Equals is false for null as well as for false, so an unset tick counts as
                // cleared.
                if (true.Equals(row.Cells["SelectBill"].Value))
                {
                    decimal due = ParseAmount(row.Cells["BillAmountDue"].Value);
                    // This row's own current payment is subtracted back out of the column sum, so
                    // only the other rows' payments reduce the remainder. Example: Amount 500, the
                    // other rows' payments sum to 300, and this bill is due 350. Then left is 200
                    // and the payment is min(350, 200) = 200.
                    decimal left = ParseAmount(Amount) - (SumColumn(m_DataGridView, "BillPayment", "SelectBill") - ParseAmount(row.Cells["BillPayment"].Value));
                    // Max(0, ...) turns a negative remainder into 0.00. F2 with the invariant
                    // culture writes "200.00" with no thousands separator.
                    row.Cells["BillPayment"].Value = Math.Max(0, Math.Min(due, left)).ToString("F2", CultureInfo.InvariantCulture);
                }
                else
                {
                    // An empty payment parses back as 0, so an unticked bill adds nothing to the
                    // total.
                    row.Cells["BillPayment"].Value = "";
                }
            }
            UpdateTotalPayment();
        }

        public void UpdateTotalPayment()
        {
            // N2 adds thousands separators; for example, 1234.5 shows as "1,234.50".
            m_LabelTotalPayment.Text = SumColumn(m_DataGridView, "BillPayment", "SelectBill").ToString("N2", CultureInfo.InvariantCulture);
        }

        private static decimal ParseAmount(object value)
        {
            decimal amount;
            // Commas are stripped, so "1,234.50" from the total label reads back as 1234.50. When
            // TryParse fails it leaves 0, so null, blank or non-numeric text counts as zero.
            decimal.TryParse(value == null ? "" : value.ToString().Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
            return amount;
        }
    }
}
