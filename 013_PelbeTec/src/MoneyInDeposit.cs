using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PelbeTec
{
    /// <summary>
    /// Right-hand pane of a deposit: the deposit lines (received from, from account, memo,
    /// amount) and, when the company has any, the open invoices and undeposited payments that
    /// the deposit can take in.
    /// </summary>
    public class MoneyInDeposit : PastablePane
    {
        public delegate void D_DepositListEnterHandler();
        public delegate void D_DepositListLeaveHandler();
        public delegate void D_OpenInvoicesGridEnterHandler();
        public delegate void D_OpenInvoicesGridLeaveHandler();
        public delegate void D_UndepositedFundsGridLeaveHandler();
        public delegate void RemoveButtonEnabledChangedHandler();
        public event D_DepositListEnterHandler DepositListEnter;
        public event D_DepositListLeaveHandler DepositListLeave;
        public event D_OpenInvoicesGridEnterHandler OpenInvoicesGridEnter;
        public event D_OpenInvoicesGridLeaveHandler OpenInvoicesGridLeave;
        public event D_UndepositedFundsGridLeaveHandler UndepositedFundsGridEnter;
        public event D_UndepositedFundsGridLeaveHandler UndepositedFundsGridLeave;
        public event RemoveButtonEnabledChangedHandler RemoveButtonEnabledChanged;

        public DataGridViewQBEntry m_DataGridViewDepositList;
        public DataGridViewCustomSort m_DataGridViewOpenInvoices;
        public DataGridViewCustomSort m_DataGridViewUndepositedFunds;
        public TabControl m_TabControlLinkableTransactions;
        public Button m_BtnRemove;
        private readonly Label m_LabelDate;
        private readonly Label m_LabelDownloadedAmount;
        private readonly Label m_LabelTotal;
        public readonly ClipboardNotificationTextBox m_TextBoxMemo;

        public MoneyInDeposit()
        {
            PaneBuilder.AddLabel(this, "Date", 10, 5, 60, true);
            m_LabelDate = PaneBuilder.AddLabel(this, "", 75, 5, 120, false);
            PaneBuilder.AddLabel(this, "Amount", 300, 5, 70, true);
            m_LabelDownloadedAmount = PaneBuilder.AddLabel(this, "", 375, 5, 100, false);
            PaneBuilder.AddLabel(this, "Memo", 10, 30, 60, true);
            m_TextBoxMemo = PaneBuilder.Add(this, new ClipboardNotificationTextBox(), 75, 30, 400);
            HookClipboardNotifications(m_TextBoxMemo);

            m_DataGridViewDepositList = PaneBuilder.AddGrid(this, new DataGridViewQBEntry(), 10, 60, 560, 150);
            PaneBuilder.AddColumn(m_DataGridViewDepositList, new DataGridViewColumnComboBoxQB(), "DepositReceivedFrom", "Received From", false);
            PaneBuilder.AddColumn(m_DataGridViewDepositList, new DataGridViewColumnComboBoxQB(), "DepositFromAccount", "From Account", false);
            PaneBuilder.AddColumn(m_DataGridViewDepositList, new DataGridViewColumnTextBoxQB(), "DepositMemo", "Memo", false);
            PaneBuilder.AddColumn(m_DataGridViewDepositList, new DataGridViewColumnTextBoxQBAmount(), "DepositAmount", "Amount", false);
            m_DataGridViewDepositList.SelectionMode = DataGridViewSelectionMode.CellSelect;
            HookClipboardNotifications(m_DataGridViewDepositList);
            m_DataGridViewDepositList.Enter += delegate { if (DepositListEnter != null) DepositListEnter(); };
            m_DataGridViewDepositList.Leave += delegate { if (DepositListLeave != null) DepositListLeave(); };
            m_DataGridViewDepositList.CellValueChanged += delegate { UpdateTotal(); };
            m_DataGridViewDepositList.CellEndEdit += delegate { BeginInvoke(new MethodInvoker(delegate { OLBUIUtility.MaintainGridRows(m_DataGridViewDepositList); })); };

            m_BtnRemove = PaneBuilder.Add(this, new Button(), 10, 215, 80);
            m_BtnRemove.Text = "Remove";
            m_BtnRemove.Height = 23;
            m_BtnRemove.Enabled = false;
            m_BtnRemove.Click += delegate { RemoveCurrentLine(); };
            m_BtnRemove.EnabledChanged += delegate { if (RemoveButtonEnabledChanged != null) RemoveButtonEnabledChanged(); };
            m_DataGridViewDepositList.RowsAdded += delegate { m_BtnRemove.Enabled = m_DataGridViewDepositList.Rows.Count > 1; };
            m_DataGridViewDepositList.RowsRemoved += delegate { m_BtnRemove.Enabled = m_DataGridViewDepositList.Rows.Count > 1; };
            PaneBuilder.AddLabel(this, "Deposit Total", 330, 215, 100, true);
            m_LabelTotal = PaneBuilder.AddLabel(this, "0.00", 435, 215, 100, false);

            m_TabControlLinkableTransactions = PaneBuilder.Add(this, new TabControl(), 10, 245, 560);
            m_TabControlLinkableTransactions.Height = 220;
            m_DataGridViewOpenInvoices = AddLinkableGrid("Open Invoices", "OI", "Customer", "Amount Due");
            m_DataGridViewUndepositedFunds = AddLinkableGrid("Undeposited Funds", "UF", "Received From", "Amount");
            m_DataGridViewOpenInvoices.Enter += delegate { if (OpenInvoicesGridEnter != null) OpenInvoicesGridEnter(); };
            m_DataGridViewOpenInvoices.Leave += delegate { if (OpenInvoicesGridLeave != null) OpenInvoicesGridLeave(); };
            m_DataGridViewUndepositedFunds.Enter += delegate { if (UndepositedFundsGridEnter != null) UndepositedFundsGridEnter(); };
            m_DataGridViewUndepositedFunds.Leave += delegate { if (UndepositedFundsGridLeave != null) UndepositedFundsGridLeave(); };
        }

        private DataGridViewCustomSort AddLinkableGrid(string strTitle, string strPrefix, string strNameHeader, string strAmountHeader)
        {
            TabPage page = new TabPage(strTitle);
            m_TabControlLinkableTransactions.TabPages.Add(page);
            DataGridViewCustomSort grid = PaneBuilder.AddSelectGrid(page, new System.Drawing.Rectangle(0, 0, 550, 190), strPrefix, strPrefix + "Date",
                strAmountHeader, "Number:Number", "Name:" + strNameHeader);
            grid.Dock = DockStyle.Fill;
            grid.CellValueChanged += delegate { UpdateTotal(); };
            return grid;
        }

        public string strDate { get { return m_LabelDate.Text; } set { m_LabelDate.Text = value; } }
        public string strMemo { get { return m_TextBoxMemo.Text; } set { m_TextBoxMemo.Text = value; } }
        public string DownloadedAmount { get { return m_LabelDownloadedAmount.Text; } set { m_LabelDownloadedAmount.Text = value; } }
        public string Total { get { return m_LabelTotal.Text; } set { m_LabelTotal.Text = value; } }

        /// <summary>
        /// Fills the open invoices and undeposited payments (ID, Date, Number, Name, Amount); the
        /// tabs are shown only when there is something to link.
        /// </summary>
        public void LoadLinkableTransactions(DataTable openInvoices, DataTable undepositedFunds)
        {
            FillLinkable(m_DataGridViewOpenInvoices, openInvoices);
            FillLinkable(m_DataGridViewUndepositedFunds, undepositedFunds);
            m_TabControlLinkableTransactions.Visible = m_DataGridViewOpenInvoices.Rows.Count + m_DataGridViewUndepositedFunds.Rows.Count > 0;
            UpdateTotal();
        }

        private static void FillLinkable(DataGridViewCustomSort grid, DataTable table)
        {
            grid.Rows.Clear();
            if (table == null)
            {
                return;
            }
            foreach (DataRow row in table.Rows)
            {
                grid.Rows.Add(false, row["Date"], row["Number"], row["Name"], row["Amount"], row["ID"]);
            }
            grid.ReapplySort();
        }

        public decimal GetTotal()
        {
            return SumColumn(m_DataGridViewDepositList, "DepositAmount", null)
                + SumColumn(m_DataGridViewOpenInvoices, "OIAmount", "SelectOI")
                + SumColumn(m_DataGridViewUndepositedFunds, "UFAmount", "SelectUF");
        }

        public void UpdateTotal()
        {
            m_LabelTotal.Text = GetTotal().ToString("N2", CultureInfo.InvariantCulture);
        }

        public void RemoveCurrentLine()
        {
            DataGridViewRow row = m_DataGridViewDepositList.CurrentRow;
            if (row != null && m_DataGridViewDepositList.Rows.Count > 1)
            {
                m_DataGridViewDepositList.Rows.Remove(row);
                UpdateTotal();
            }
        }
    }
}
