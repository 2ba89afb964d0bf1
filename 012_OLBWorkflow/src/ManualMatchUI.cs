/*
 * Drives the manual match pane over the shared ManualMatch control for one side, money in or out,
 * fixed at construction. Fill copies the chosen row's header into the control and loads candidate
 * register transactions with an XML filter. The user ticks rows, and UpdateAcceptButton enables
 * the accept button only while something is ticked. ValidationBeforeSave requires the ticked
 * amounts to add up to the row's amount on its side. Save sends the ticked ids to the controller's
 * AcceptManualMatch and does not build a transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using PelbeTec;

namespace OLB_Workflow
{
    /// <summary>
    /// Right-hand pane that matches a downloaded row by hand to one or more register transactions
    /// whose amounts add up to it.
    /// </summary>
    internal class ManualMatchUI : RightHandSidePane
    {
        private readonly ManualMatch m_ManualMatch;
        /// <summary>
        /// Picks the deposit or payment amount, the MoneyIn filter value, the pane name and the
        /// option.
        /// </summary>
        private readonly bool m_bMoneyIn;

        public ManualMatchUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow, bool bMoneyIn)
            : base(uiCtrl_OLBWorkflow, uiCtrl_OLBWorkflow.m_ctrlManualMatch, TxnType.Match)
        {
            m_ManualMatch = uiCtrl_OLBWorkflow.m_ctrlManualMatch;
            m_bMoneyIn = bMoneyIn;
        }

        public override string GetPaneTypeName()
        {
            return m_bMoneyIn ? Resource.StrFindAMatchMoneyIn : Resource.StrFindAMatchMoneyOut;
        }

        protected override string RHSTitle
        {
            get { return "Match to an Existing Transaction"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The accept button gets the match wording in place of the default text set by the
            // base.
            m_UICtrl_OLBWorkflow.SetAcceptAdd2QBButtonText(Resource.StrBtnTxtConfirmThisMatch);
        }

        public override void Fill()
        {
            m_ManualMatch.Date = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDate();
            m_ManualMatch.Number = m_UICtrl_OLBWorkflow.GetLHSSelectedItemNumber();
            m_ManualMatch.PayeeName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDescription();
            m_ManualMatch.PaymentAmount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayment();
            m_ManualMatch.DepositAmount = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDeposit();
            // Must come after the fields are set, since the filter reads Date and, through
            // GetAmount, the amount fields.
            LoadRegisterTransactions();
        }

        /// <summary>
        /// The register transactions of the account on the row's side, as the two check boxes
        /// narrow them: all of them or only those of the same amount, within 30 days or not.
        /// </summary>
        public void LoadRegisterTransactions()
        {
            StringBuilder filter = new StringBuilder("<Filter>");
            // The account name is XML-encoded; the date and amount go in as the control holds
            // them.
            filter.Append("<Account>").Append(OLBUIUtility.SpecialXMLencode(m_UICtrl_OLBWorkflow.GetOLBAccountLongName())).Append("</Account>");
            filter.Append("<MoneyIn>").Append(m_bMoneyIn ? "true" : "false").Append("</MoneyIn>");
            filter.Append("<Date>").Append(m_ManualMatch.Date).Append("</Date>");
            filter.Append("<ThirtyDays>").Append(m_ManualMatch.IsThirtyDayChecked() ? "true" : "false").Append("</ThirtyDays>");
            // The Amount element is written only when Show all is not ticked; otherwise the filter
            // has no amount.
            if (!m_ManualMatch.IsShowAllChecked())
            {
                filter.Append("<Amount>").Append(GetAmount()).Append("</Amount>");
            }
            filter.Append("</Filter>");
            m_ManualMatch.LoadRegisterTransactions(m_UICtrl_OLBWorkflow.GetHostTable("ReadQBRegisterTransactions", filter.ToString()));
            // The reloaded grid may hold different ticked rows, so the button state is worked out
            // again.
            UpdateAcceptButton();
        }

        public void UpdateAcceptButton()
        {
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Enabled = m_ManualMatch.GetSelectedTransactionIDs().Count > 0;
        }

        public override void Clear()
        {
            m_ManualMatch.LoadRegisterTransactions(new DataTable());
            // The button belongs to the controller and other panes use it, so leaving this pane
            // re-enables it.
            m_UICtrl_OLBWorkflow.m_BtnAcceptAddToQB.Enabled = true;
        }

        protected override List<string[]> GetTargets()
        {
            List<string[]> targets = new List<string[]>();
            foreach (DataGridViewRow row in m_ManualMatch.m_DataGridView.Rows)
            {
                if (true.Equals(row.Cells["SelectMM"].Value))
                {
                    // A match target carries the register item's type and id; its account, memo
                    // and payment fields stay blank.
                    targets.Add(NewTarget("", CellText(row, "MMAmount"), "", CellText(row, "MMPayee"), CellText(row, "MMType"), CellText(row, "MMID"), ""));
                }
            }
            return targets;
        }

        public override bool ValidationBeforeSave()
        {
            decimal total = 0;
            foreach (string[] target in GetTargets())
            {
                // For example, ticked items of 40.00 and 60.00 pass against a 100.00 row, while
                // 40.00 and 59.99 fail. Unlike the deposit pane, this check does not call the base
                // checks.
                total += ParseAmount(target[(int)TargetField.Amount]);
            }
            if (total != ParseAmount(GetAmount()))
            {
                ManagedCommon.Model.CustomMessageBox.Show("The transactions selected do not add up to the downloaded transaction amount!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the row and the register transactions chosen for it.
        /// </summary>
        public override bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            StringBuilder match = new StringBuilder("<ManualMatch><OLBTxnID>").Append(OLBUIUtility.SpecialXMLencode(strOLBTxnID)).Append("</OLBTxnID>");
            foreach (string strID in m_ManualMatch.GetSelectedTransactionIDs())
            {
                match.Append("<TxnID>").Append(OLBUIUtility.SpecialXMLencode(strID)).Append("</TxnID>");
            }
            match.Append("</ManualMatch>");
            // The result of AcceptManualMatch is returned as the save result. The row id and each
            // ticked id are XML-encoded.
            return m_UICtrl_OLBWorkflow.AcceptManualMatch(match.ToString());
        }

        public override TransactionOption GetCurrentOptionSelection()
        {
            // The option is fixed by the side and is not read from the option control.
            return m_bMoneyIn ? TransactionOption.FindAMatchMoneyIn : TransactionOption.FindAMatchMoneyOut;
        }

        public override string GetDate() { return m_ManualMatch.Date; }
        public override string GetNumber() { return m_ManualMatch.Number; }
        public override string GetName() { return m_ManualMatch.PayeeName; }
        /// <summary>
        /// Money in compares against the deposit amount, money out against the payment amount.
        /// </summary>
        public override string GetAmount() { return m_bMoneyIn ? m_ManualMatch.DepositAmount : m_ManualMatch.PaymentAmount; }
        public override string GetAccount() { return ""; }
        public override string GetMemo() { return m_UICtrl_OLBWorkflow.GetLHSSelectedItemMemo(); }
    }
}
