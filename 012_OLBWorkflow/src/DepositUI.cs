/*
 * Drives the deposit pane over the shared MoneyInDeposit control. Fill copies the chosen
 * downloaded row into the control and prefills one line. The user edits lines and ticks linked
 * invoices or undeposited payments. ValidationBeforeSave checks the control's total against the
 * downloaded amount. GetTargets turns grid rows into string-array targets for RightHandSidePane,
 * and the header getters return what the control holds. RecognizedTransactionMoneyIn reuses all of
 * this and changes only its pane type name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using PelbeTec;

namespace OLB_Workflow
{
    /// <summary>
    /// Right-hand pane that records a downloaded deposit: its deposit lines (received from, from
    /// account, memo, amount) and the open invoices and undeposited payments it takes in.
    /// </summary>
    internal class DepositUI : RightHandSidePane
    {
        /// <summary>
        /// The same control object handed to the base constructor, kept with its own type so the
        /// deposit grids and properties can be reached without casts.
        /// </summary>
        protected readonly MoneyInDeposit m_Deposit;

        public DepositUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow, uiCtrl_OLBWorkflow.m_ctrlDeposit, TxnType.MIDeposit)
        {
            m_Deposit = uiCtrl_OLBWorkflow.m_ctrlDeposit;
        }

        public override string GetPaneTypeName()
        {
            return Resource.StrDeposit;
        }

        protected override string RHSTitle
        {
            get { return "Record a Deposit"; }
        }

        /// <summary>
        /// Rebinds the two combo columns of the deposit grid to the current payee and account
        /// views, so a name or account just added shows up in them. Both casts expect each
        /// binding's DataSource to be a DataView and throw InvalidCastException otherwise.
        /// </summary>
        public override void DoRefreshDataBindingsAfterAddNew()
        {
            UIDataProvider dataProvider = m_UICtrl_OLBWorkflow.GetDataProvider();
            OLBUIUtility.InitializeGridComboBox(m_Deposit.m_DataGridViewDepositList, (DataView)dataProvider.GetQBPayeesSplitTableDataBinding().DataSource,
                "DepositReceivedFrom", dataProvider.GetQBPayeesSplitDisplayMember());
            OLBUIUtility.InitializeGridComboBox(m_Deposit.m_DataGridViewDepositList, (DataView)dataProvider.GetQBAccountsSplitTableDataBinding().DataSource,
                "DepositFromAccount", dataProvider.GetQBAccountsSplitDisplayMember());
        }

        /// <summary>
        /// One deposit line for the whole amount, from the name a rule gave the row and the
        /// account the rule or the name's history gives; then the company's open invoices and
        /// undeposited payments to pick from.
        /// </summary>
        public override void Fill()
        {
            m_Deposit.strDate = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            m_Deposit.DownloadedAmount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDeposit();
            m_Deposit.strMemo = m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo();
            string strName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemQBLongName();
            string strAccount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemMatchingAccount();
            // The account is looked up from the name only when the row has no account but does
            // have a name; whatever the lookup leaves in strAccount is used.
            if (strAccount.Length == 0 && strName.Length > 0)
            {
                m_UICtrl_OLBWorkflow.GetAccountAssociationText(strName, ref strAccount);
            }
            // Index 0 puts the prefilled line first. The memo cell starts blank, and the line
            // takes the whole downloaded deposit, so a 250.00 deposit gives one line of 250.00.
            m_Deposit.m_DataGridViewDepositList.Rows.Insert(0, strName, strAccount, "", m_Deposit.DownloadedAmount);
            // Open A/R items are fetched for the row's name, and undeposited payments through a
            // filter on that account's special type.
            m_Deposit.LoadLinkableTransactions(
                m_UICtrl_OLBWorkflow.GetHostTable("GetQBOpenARTransactions", strName),
                m_UICtrl_OLBWorkflow.GetHostTable("ReadQBRegisterTransactions", "<Filter><SpecialType>" + UIData.strAccountSpecialTypeUndepositedFunds + "</SpecialType></Filter>"));
        }

        public override void Clear()
        {
            // Passing null for both tables empties the two grids of items that can be linked.
            m_Deposit.m_DataGridViewDepositList.ClearAllRows();
            m_Deposit.LoadLinkableTransactions(null, null);
            m_Deposit.strDate = "";
            m_Deposit.strMemo = "";
            m_Deposit.DownloadedAmount = "";
        }

        /// <summary>
        /// The deposit lines, then the ticked invoices and undeposited payments, which carry their
        /// record number and the amount they take.
        /// </summary>
        protected override List<string[]> GetTargets()
        {
            List<string[]> targets = new List<string[]>();
            foreach (DataGridViewRow row in m_Deposit.m_DataGridViewDepositList.Rows)
            {
                // A line is kept if it has an amount or a from account. A line with only a name or
                // memo is dropped, and so is an empty new row.
                string strAmount = CellText(row, "DepositAmount");
                if (strAmount.Length > 0 || CellText(row, "DepositFromAccount").Length > 0)
                {
                    // Deposit lines leave the last three target fields blank; only linked items
                    // fill them.
                    targets.Add(NewTarget(CellText(row, "DepositFromAccount"), strAmount, CellText(row, "DepositMemo"),
                        CellText(row, "DepositReceivedFrom"), "", "", ""));
                }
            }
            AddLinked(targets, m_Deposit.m_DataGridViewOpenInvoices, "OI", "Invoice");
            AddLinked(targets, m_Deposit.m_DataGridViewUndepositedFunds, "UF", UIData.strAccountSpecialTypeUndepositedFunds);
            return targets;
        }

        private static void AddLinked(List<string[]> targets, DataGridView grid, string strPrefix, string strType)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                // true.Equals is false for a null cell or any non-bool value, so an untouched
                // check box counts as not ticked.
                if (true.Equals(row.Cells["Select" + strPrefix].Value))
                {
                    string strAmount = CellText(row, strPrefix + "Amount");
                    // Column names come from the prefix, for example "OI" gives "SelectOI",
                    // "OIAmount", "OIName" and "OIID". The amount goes in twice, in the amount
                    // field and in the last field.
                    targets.Add(NewTarget("", strAmount, "", CellText(row, strPrefix + "Name"), strType, CellText(row, strPrefix + "ID"), strAmount));
                }
            }
        }

        public override bool ValidationBeforeSave()
        {
            // For example, lines of 100.00 and 150.00 pass against a 250.00 download, while 240.00
            // stops the save with this message. The base checks run only after this one passes.
            if (m_Deposit.GetTotal() != ParseAmount(m_Deposit.DownloadedAmount))
            {
                ManagedCommon.Model.CustomMessageBox.Show("The deposit total does not match the downloaded transaction amount!");
                return false;
            }
            return base.ValidationBeforeSave();
        }

        public override TransactionOption GetCurrentOptionSelection()
        {
            int nSelection = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            // Selection 2 is this pane's match option; any other selection is left to the base.
            return nSelection == 2 ? TransactionOption.FindAMatchMoneyIn : base.GetCurrentOptionSelection();
        }

        public override string GetDate() { return m_Deposit.strDate; }
        public override string GetNumber() { return m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber(); }
        /// <summary>
        /// The header has no name or account; the names and accounts are carried on the deposit
        /// lines.
        /// </summary>
        public override string GetName() { return ""; }
        public override string GetAmount() { return m_Deposit.DownloadedAmount; }
        public override string GetAccount() { return ""; }
        public override string GetMemo() { return m_Deposit.strMemo; }
    }

    /// <summary>
    /// The deposit pane for a row whose payer a renaming rule recognized.
    /// </summary>
    internal class RecognizedTransactionMoneyIn : DepositUI
    {
        public RecognizedTransactionMoneyIn(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow)
        {
        }

        public override string GetPaneTypeName()
        {
            return Resource.StrRecognizedTransactionMoneyIn;
        }
    }
}
