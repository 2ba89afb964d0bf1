namespace OLB_Workflow
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resource.resx: the right-hand pane names, button texts and
    /// messages of the workflow, and the generic bank logo.
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("OLB_Workflow.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The logo shown when the bank supplies none.
        /// </summary>
        internal static Bitmap QBOLBC_GenericFI
        {
            get { return new Bitmap(typeof(Resource).Assembly.GetManifestResourceStream("OLB_Workflow.QBOLBC_GenericFI.png")); }
        }

        internal static string StrBtnTxtAddToQB => ResourceManager.GetString("StrBtnTxtAddToQB", Culture);
        internal static string StrBtnTxtConfirmThisMatch => ResourceManager.GetString("StrBtnTxtConfirmThisMatch", Culture);
        internal static string StrBtnTxtNotAMatch => ResourceManager.GetString("StrBtnTxtNotAMatch", Culture);
        internal static string StrCreditCardCharge => ResourceManager.GetString("StrCreditCardCharge", Culture);
        internal static string StrCreditCardChargeDetails => ResourceManager.GetString("StrCreditCardChargeDetails", Culture);
        internal static string StrCreditCardCredit => ResourceManager.GetString("StrCreditCardCredit", Culture);
        internal static string StrCreditCardCreditDetails => ResourceManager.GetString("StrCreditCardCreditDetails", Culture);
        internal static string StrCreditCardPayment => ResourceManager.GetString("StrCreditCardPayment", Culture);
        internal static string StrDeposit => ResourceManager.GetString("StrDeposit", Culture);
        internal static string StrDepositWithLinkableTransactions => ResourceManager.GetString("StrDepositWithLinkableTransactions", Culture);
        internal static string StrExpense => ResourceManager.GetString("StrExpense", Culture);
        internal static string StrExpenseDetails => ResourceManager.GetString("StrExpenseDetails", Culture);
        internal static string StrFirstTimePanel => ResourceManager.GetString("StrFirstTimePanel", Culture);
        internal static string StrFindAMatchMoneyIn => ResourceManager.GetString("StrFindAMatchMoneyIn", Culture);
        internal static string StrFindAMatchMoneyOut => ResourceManager.GetString("StrFindAMatchMoneyOut", Culture);
        internal static string StrJournalMoneyIn => ResourceManager.GetString("StrJournalMoneyIn", Culture);
        internal static string StrJournalMoneyOut => ResourceManager.GetString("StrJournalMoneyOut", Culture);
        internal static string StrMatchedTransaction => ResourceManager.GetString("StrMatchedTransaction", Culture);
        internal static string StrNoDataToDisplay => ResourceManager.GetString("StrNoDataToDisplay", Culture);
        internal static string StrPayQBBill => ResourceManager.GetString("StrPayQBBill", Culture);
        internal static string StrRecognizedTransactionCCCharge => ResourceManager.GetString("StrRecognizedTransactionCCCharge", Culture);
        internal static string StrRecognizedTransactionCCCredit => ResourceManager.GetString("StrRecognizedTransactionCCCredit", Culture);
        internal static string StrRecognizedTransactionCCPayment => ResourceManager.GetString("StrRecognizedTransactionCCPayment", Culture);
        internal static string StrRecognizedTransactionMoneyIn => ResourceManager.GetString("StrRecognizedTransactionMoneyIn", Culture);
        internal static string StrRecognizedTransactionMoneyOut => ResourceManager.GetString("StrRecognizedTransactionMoneyOut", Culture);
        internal static string StrTransferMoneyIn => ResourceManager.GetString("StrTransferMoneyIn", Culture);
        internal static string StrTransferMoneyOut => ResourceManager.GetString("StrTransferMoneyOut", Culture);
        internal static string StrPrependAccountNumber => ResourceManager.GetString("StrPrependAccountNumber", Culture);
        internal static string StrPrependMemo => ResourceManager.GetString("StrPrependMemo", Culture);
        internal static string StrPrependPayee => ResourceManager.GetString("StrPrependPayee", Culture);
        internal static string StrDiscardDataForPreFillOneTimeMessage => ResourceManager.GetString("StrDiscardDataForPreFillOneTimeMessage", Culture);
        internal static string StrTitleSaveAndClose => ResourceManager.GetString("StrTitleSaveAndClose", Culture);
        internal static string StrType => ResourceManager.GetString("StrType", Culture);
        internal static string StrAddMultipleDiscardChangesMsg => ResourceManager.GetString("StrAddMultipleDiscardChangesMsg", Culture);
        internal static string StrAddMultipleDiscardChangesTitle => ResourceManager.GetString("StrAddMultipleDiscardChangesTitle", Culture);
        internal static string StrAddMultipleFormValidationError => ResourceManager.GetString("StrAddMultipleFormValidationError", Culture);
        internal static string StrAddMultipleQBRetainedEarningsAccountUsed => ResourceManager.GetString("StrAddMultipleQBRetainedEarningsAccountUsed", Culture);
        internal static string StrAddMultipleRequireAccountsWarningForExpenseAccount => ResourceManager.GetString("StrAddMultipleRequireAccountsWarningForExpenseAccount", Culture);
        internal static string StrAddMultipleRequireAccountsWarningForIncomeAccount => ResourceManager.GetString("StrAddMultipleRequireAccountsWarningForIncomeAccount", Culture);
        internal static string StrAddMultipleRequireAccountsWarningTitle => ResourceManager.GetString("StrAddMultipleRequireAccountsWarningTitle", Culture);
        internal static string StrAddMultipleValidateAccountCannotBeAPorAR => ResourceManager.GetString("StrAddMultipleValidateAccountCannotBeAPorAR", Culture);
        internal static string StrAddMultipleValidateAccountCantUseThisAccount => ResourceManager.GetString("StrAddMultipleValidateAccountCantUseThisAccount", Culture);
        internal static string StrAddMultipleValidateAccountCantUseUndepositedFunds => ResourceManager.GetString("StrAddMultipleValidateAccountCantUseUndepositedFunds", Culture);
        internal static string StrAddMultipleValidateAccountNeedsToBeBalanceSheet => ResourceManager.GetString("StrAddMultipleValidateAccountNeedsToBeBalanceSheet", Culture);
        internal static string StrAddMultipleValidateAccountTitle => ResourceManager.GetString("StrAddMultipleValidateAccountTitle", Culture);
        internal static string StrAddMultipleValidateAccountUseVendors => ResourceManager.GetString("StrAddMultipleValidateAccountUseVendors", Culture);
        internal static string StrAddMultipleValidateAccountUseCustomers => ResourceManager.GetString("StrAddMultipleValidateAccountUseCustomers", Culture);
        internal static string StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount => ResourceManager.GetString("StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount", Culture);
        internal static string StrWarningUncategorizedExpense => ResourceManager.GetString("StrWarningUncategorizedExpense", Culture);
        internal static string StrWarningUncategorizedIncome => ResourceManager.GetString("StrWarningUncategorizedIncome", Culture);
        internal static string strWarningRetainedEarnings => ResourceManager.GetString("strWarningRetainedEarnings", Culture);
    }
}
