/*
 * Turns the selected downloaded payment into a payment of one vendor's open bills. Initialize in
 * the base pane calls DoRefreshDataBindingsAfterAddNew, which fills the vendor and account lists.
 * Fill then copies the selected row's date, amount, payee, number and memo, picks the vendor and
 * the first payables account, and loads that vendor's open bills from the host. On save, each
 * ticked bill row becomes one split line. Validation requires a vendor and requires the ticked
 * payments to add up to the downloaded amount exactly.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PelbeTec;

namespace OLB_Workflow
{
    /// <summary>
    /// Right-hand pane that records a downloaded payment as the payment of a vendor's open bills.
    /// </summary>
    internal class PayBillUI : RightHandSidePane
    {
        private readonly BillPaymentTable m_BillPayment;

        public PayBillUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow, uiCtrl_OLBWorkflow.m_ctrlBillPaymentTable, TxnType.MOBillPayment)
        {
            m_BillPayment = uiCtrl_OLBWorkflow.m_ctrlBillPaymentTable;
        }

        public override string GetPaneTypeName()
        {
            return Resource.StrPayQBBill;
        }

        protected override string RHSTitle
        {
            get { return "Pay a Bill"; }
        }

        /// <summary>
        /// The vendors to pay, and the company's payables accounts.
        /// </summary>
        public override void DoRefreshDataBindingsAfterAddNew()
        {
            UIDataProvider dataProvider = m_UICtrl_OLBWorkflow.GetDataProvider();
            OLBUIUtility.InitializeComboBox((DataView)dataProvider.GetQBVendorsDataBinding().DataSource, m_BillPayment.m_ComboBoxVendor);
            DataView accounts = (DataView)dataProvider.GetQBAccountsSplitTableDataBinding().DataSource;
            // The payables list is a second view over the same accounts table, filtered to rows
            // whose Type equals the accounts-payable constant, so only those accounts can be
            // chosen.
            OLBUIUtility.InitializeComboBox(new DataView(accounts.Table, "Type = '" + UIData.strAccountTypeAccountsPayable + "'", "", DataViewRowState.CurrentRows),
                m_BillPayment.m_ComboBoxAccount);
        }

        /// <summary>
        /// The vendor is the one whose open bills the user chose to pay, else the name a rule gave
        /// the row; the payables account is the first one; the vendor's open bills follow.
        /// </summary>
        public override void Fill()
        {
            string strVendor = m_UICtrl_OLBWorkflow.TakeVendorWithOpenBills();
            m_BillPayment.Date = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            m_BillPayment.Amount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayment();
            m_BillPayment.DownloadedName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayee();
            m_BillPayment.Number = m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber();
            m_BillPayment.Memo = m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
            // A vendor whose open bills the user chose comes first; when that name is empty, the
            // QuickBooks name already on the selected row is used instead.
            OLBUIUtility.SetComboBoxValue(m_BillPayment.m_ComboBoxVendor, strVendor.Length > 0 ? strVendor : m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName());
            // Setting SelectedIndex to 0 on an empty ComboBox throws, so the first payables
            // account is selected only when the filter left at least one.
            if (m_BillPayment.m_ComboBoxAccount.Items.Count > 0)
            {
                m_BillPayment.m_ComboBoxAccount.SelectedIndex = 0;
            }
            LoadBills();
        }

        public void LoadBills()
        {
            string strVendor = m_BillPayment.m_ComboBoxVendor.GetFormattedText();
            // With no vendor chosen, the grid gets an empty table and the host is not asked;
            // otherwise it receives the open payables transactions the host returns for that
            // vendor's name.
            m_BillPayment.LoadBills(strVendor.Length == 0 ? new DataTable() : m_UICtrl_OLBWorkflow.GetHostTable("GetQBOpenAPTransactions", strVendor));
        }

        public override void Clear()
        {
            // An empty table empties the bills grid, so no earlier vendor's bills stay ticked.
            m_BillPayment.LoadBills(new DataTable());
            m_BillPayment.Date = "";
            m_BillPayment.Amount = "";
            m_BillPayment.DownloadedName = "";
            m_BillPayment.Number = "";
            m_BillPayment.Memo = "";
        }

        /// <summary>
        /// One line per ticked bill, carrying the bill's record number and what is paid on it.
        /// </summary>
        protected override List<string[]> GetTargets()
        {
            List<string[]> targets = new List<string[]>();
            foreach (DataGridViewRow row in m_BillPayment.m_DataGridView.Rows)
            {
                // Comparing through true.Equals treats a null or non-boolean check cell as
                // unticked instead of throwing.
                if (true.Equals(row.Cells[UIData.strFirstColumnNameBillPayments].Value))
                {
                    // The payment cell fills both the amount and the payment slots of the line,
                    // and the BillID cell becomes the record number that ties the line to that
                    // bill.
                    string strPayment = CellText(row, UIData.strLastColumnNameBillPayments);
                    targets.Add(NewTarget(GetAccount(), strPayment, "", GetName(), "Bill", CellText(row, "BillID"), strPayment));
                }
            }
            return targets;
        }

        public override bool ValidationBeforeSave()
        {
            if (GetName().Length == 0)
            {
                ManagedCommon.Model.CustomMessageBox.Show("Choose the vendor whose bills this payment pays.");
                return false;
            }
            // Both sides go through ParseAmount, so formatting does not matter: "$1,200.00" and
            // "1200" both become 1200 and pass. A blank total reads as 0 and fails against any
            // non-zero amount.
            if (ParseAmount(m_BillPayment.TotalPayment) != ParseAmount(m_BillPayment.Amount))
            {
                ManagedCommon.Model.CustomMessageBox.Show("The bills paid do not add up to the downloaded transaction amount!");
                return false;
            }
            return base.ValidationBeforeSave();
        }

        public override TransactionOption GetCurrentOptionSelection()
        {
            int nSelection = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            // Option 3 of this pane means finding a match for money out; any other choice falls
            // back to the base rule.
            return nSelection == 3 ? TransactionOption.FindAMatchMoneyOut : base.GetCurrentOptionSelection();
        }

        public override string GetDate() { return m_BillPayment.Date; }
        public override string GetNumber() { return m_BillPayment.Number; }
        public override string GetName() { return m_BillPayment.m_ComboBoxVendor.GetFormattedText(); }
        public override string GetAmount() { return m_BillPayment.Amount; }
        public override string GetAccount() { return m_BillPayment.m_ComboBoxAccount.GetFormattedText(); }
        public override string GetMemo() { return m_BillPayment.Memo; }
    }
}
