using System;

namespace OLB_Workflow
{
    /// <summary>
    /// Right-hand pane that records a downloaded payment as an expense (a check or payment) with
    /// optional split lines. It works as the credit card credit pane does, with the payment side of
    /// the row, its own titles and its own options.
    /// </summary>
    internal class CreateAnExpenseUI : CreateCreditCardCreditUI, IRightHandSideUI
    {
        public CreateAnExpenseUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow)
        {
            m_TxnType = TxnType.MOPayment;
        }

        protected virtual string RHSTitle { get { return "Record an Expense"; } }
        protected virtual string EditMenuTitle { get { return "Check"; } }
        protected virtual string EditFormTitle { get { return "Write Checks"; } }

        /// <summary>
        /// The option that matches the row to a register transaction.
        /// </summary>
        protected virtual int MatchOption { get { return 3; } }

        protected virtual bool IsMoneyIn { get { return false; } }

        public override string GetPaneTypeName()
        {
            return Resource.StrExpense;
        }

        public new void Initialize()
        {
            base.Initialize();
            m_UICtrl_OLBWorkflow.SetRightSideTitleLabelText(RHSTitle);
        }

        /// <summary>
        /// The amount is the row's payment, or its deposit for money in; a split already shown
        /// takes it on its first line.
        /// </summary>
        public override void Fill()
        {
            base.Fill();
            m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.strAmount = IsMoneyIn
                ? m_UICtrl_OLBWorkflow.GetLHSSelectedItemDeposit()
                : m_UICtrl_OLBWorkflow.GetLHSSelectedItemPayment();
            if (m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.IsDetailedViewShown())
            {
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.IsFirstTimeSplitAmountFilled = false;
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.ShowDetailsGrid();
            }
        }

        public new string GetEditMenuTitle()
        {
            return EditMenuTitle;
        }

        public new void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            string strMessage = String.Format(Resource.StrDiscardDataForPreFillOneTimeMessage, RHSTitle, EditFormTitle);
            if (m_UICtrl_OLBWorkflow.HandleRHSDirtyStateForEdit(strMessage))
            {
                TransactionCreator txnCreator = new TransactionCreator();
                txnCreator.AddTransaction(this, strOLBTxnID, renamingRulesData);
                string strTransactionXML = txnCreator.CreateXMLTransactionString();
                m_UICtrl_OLBWorkflow.PreserveViewStateAndDiscardData();
                m_UICtrl_OLBWorkflow.EditTransactionUsingQBForm(GetPaneTypeName(), strTransactionXML);
            }
        }

        public new TransactionOption GetCurrentOptionSelection()
        {
            int nSelection = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            if (nSelection == MatchOption)
            {
                return IsMoneyIn ? TransactionOption.FindAMatchMoneyIn : TransactionOption.FindAMatchMoneyOut;
            }
            return nSelection > 0 ? TransactionOption.CreateAPayment : TransactionOption.None;
        }
    }

    /// <summary>
    /// Right-hand pane that records a downloaded credit card charge.
    /// </summary>
    internal class CreateCreditCardChargeUI : CreateAnExpenseUI
    {
        public CreateCreditCardChargeUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow)
        {
            m_TxnType = TxnType.MOCCCharge;
        }

        protected override string RHSTitle { get { return "Record a Credit Card Charge"; } }
        protected override string EditMenuTitle { get { return "Credit Card Charge"; } }
        protected override string EditFormTitle { get { return "Enter Credit Card Charges"; } }
        protected override int MatchOption { get { return 2; } }

        public override string GetPaneTypeName()
        {
            return Resource.StrCreditCardCharge;
        }
    }

    /// <summary>
    /// Right-hand pane that records a downloaded change of a liability account as a journal
    /// entry: a payment to it (money in) or a charge to it (money out).
    /// </summary>
    internal class JournalUI : CreateAnExpenseUI
    {
        private readonly bool m_bMoneyIn;

        public JournalUI(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow, bool bMoneyIn)
            : base(uiCtrl_OLBWorkflow)
        {
            m_bMoneyIn = bMoneyIn;
            m_TxnType = bMoneyIn ? TxnType.MILiability : TxnType.MOLiability;
        }

        protected override string RHSTitle { get { return m_bMoneyIn ? "Record a Liability Payment" : "Record a Liability Charge"; } }
        protected override string EditMenuTitle { get { return "General Journal"; } }
        protected override string EditFormTitle { get { return "Make General Journal Entries"; } }
        protected override int MatchOption { get { return 2; } }
        protected override bool IsMoneyIn { get { return m_bMoneyIn; } }

        public override string GetPaneTypeName()
        {
            return m_bMoneyIn ? Resource.StrJournalMoneyIn : Resource.StrJournalMoneyOut;
        }
    }
}
