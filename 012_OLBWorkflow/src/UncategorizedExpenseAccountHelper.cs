using System.Windows.Forms;

namespace OLB_Workflow
{
    /// <summary>
    /// Checks a pane's account before it saves: with no account the user is asked whether to
    /// record the transaction to the uncategorized expense account instead.
    /// </summary>
    internal class UncategorizedExpenseAccountHelper
    {
        private readonly ITransaction m_Transaction;
        private bool m_bUseUncategorizedAccount;

        public UncategorizedExpenseAccountHelper(ITransaction transaction)
        {
            m_Transaction = transaction;
        }

        protected virtual string Message
        {
            get { return Resource.StrAddMultipleRequireAccountsWarningForExpenseAccount; }
        }

        private bool HasAccount()
        {
            m_Transaction.SetFirstTarget();
            return !string.IsNullOrEmpty(m_Transaction.GetTargetAccount()) || !string.IsNullOrEmpty(m_Transaction.GetAccount());
        }

        public void DisplayUncategorizedAccountMessage()
        {
            m_bUseUncategorizedAccount = false;
            if (!HasAccount())
            {
                m_bUseUncategorizedAccount = DialogResult.Yes == MessageBox.Show(
                    Message, Resource.StrAddMultipleRequireAccountsWarningTitle, MessageBoxButtons.YesNo);
            }
        }

        public bool IsUseUncategorizedAccount()
        {
            return m_bUseUncategorizedAccount;
        }

        public bool IsValidAccount()
        {
            return m_bUseUncategorizedAccount || HasAccount();
        }
    }

    /// <summary>
    /// The same check for a credit card payment, whose missing paying account becomes the
    /// uncategorized income account.
    /// </summary>
    internal class UncategorizedCreditCardPaymentAccountHelper : UncategorizedExpenseAccountHelper
    {
        public UncategorizedCreditCardPaymentAccountHelper(ITransaction transaction)
            : base(transaction)
        {
        }

        protected override string Message
        {
            get { return Resource.StrAddMultipleRequireAccountsWarningForIncomeAccount; }
        }
    }
}
