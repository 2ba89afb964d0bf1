namespace OLB_Workflow
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resource.resx: the right-hand pane names, button texts and
    /// messages of the workflow, and the generic bank logo.
    /// </summary>
    internal class Resource
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("OLB_Workflow.Resource", typeof(Resource).Assembly);

        /// <summary>
        /// The logo shown when the bank supplies none.
        /// </summary>
        internal static Bitmap QBOLBC_GenericFI
        {
            get { return new Bitmap(typeof(Resource).Assembly.GetManifestResourceStream("OLB_Workflow.QBOLBC_GenericFI.png")); }
        }

        internal static string StrBtnTxtAddToQB => ResourceManager.GetString("StrBtnTxtAddToQB");
        internal static string StrBtnTxtConfirmThisMatch => ResourceManager.GetString("StrBtnTxtConfirmThisMatch");
        internal static string StrBtnTxtNotAMatch => ResourceManager.GetString("StrBtnTxtNotAMatch");
        internal static string StrCreditCardCharge => ResourceManager.GetString("StrCreditCardCharge");
        internal static string StrCreditCardChargeDetails => ResourceManager.GetString("StrCreditCardChargeDetails");
        internal static string StrCreditCardCredit => ResourceManager.GetString("StrCreditCardCredit");
        internal static string StrCreditCardCreditDetails => ResourceManager.GetString("StrCreditCardCreditDetails");
        internal static string StrCreditCardPayment => ResourceManager.GetString("StrCreditCardPayment");
        internal static string StrDeposit => ResourceManager.GetString("StrDeposit");
        internal static string StrDepositWithLinkableTransactions => ResourceManager.GetString("StrDepositWithLinkableTransactions");
        internal static string StrExpense => ResourceManager.GetString("StrExpense");
        internal static string StrExpenseDetails => ResourceManager.GetString("StrExpenseDetails");
        internal static string StrFirstTimePanel => ResourceManager.GetString("StrFirstTimePanel");
        internal static string StrFindAMatchMoneyIn => ResourceManager.GetString("StrFindAMatchMoneyIn");
        internal static string StrFindAMatchMoneyOut => ResourceManager.GetString("StrFindAMatchMoneyOut");
        internal static string StrJournalMoneyIn => ResourceManager.GetString("StrJournalMoneyIn");
        internal static string StrJournalMoneyOut => ResourceManager.GetString("StrJournalMoneyOut");
        internal static string StrMatchedTransaction => ResourceManager.GetString("StrMatchedTransaction");
        internal static string StrNoDataToDisplay => ResourceManager.GetString("StrNoDataToDisplay");
        internal static string StrPayQBBill => ResourceManager.GetString("StrPayQBBill");
        internal static string StrRecognizedTransactionCCCharge => ResourceManager.GetString("StrRecognizedTransactionCCCharge");
        internal static string StrRecognizedTransactionCCCredit => ResourceManager.GetString("StrRecognizedTransactionCCCredit");
        internal static string StrRecognizedTransactionCCPayment => ResourceManager.GetString("StrRecognizedTransactionCCPayment");
        internal static string StrRecognizedTransactionMoneyIn => ResourceManager.GetString("StrRecognizedTransactionMoneyIn");
        internal static string StrRecognizedTransactionMoneyOut => ResourceManager.GetString("StrRecognizedTransactionMoneyOut");
        internal static string StrTransferMoneyIn => ResourceManager.GetString("StrTransferMoneyIn");
        internal static string StrTransferMoneyOut => ResourceManager.GetString("StrTransferMoneyOut");
        internal static string StrPrependAccountNumber => ResourceManager.GetString("StrPrependAccountNumber");
        internal static string StrPrependMemo => ResourceManager.GetString("StrPrependMemo");
        internal static string StrPrependPayee => ResourceManager.GetString("StrPrependPayee");
        internal static string StrDiscardDataForPreFillOneTimeMessage => ResourceManager.GetString("StrDiscardDataForPreFillOneTimeMessage");
        internal static string StrTitleSaveAndClose => ResourceManager.GetString("StrTitleSaveAndClose");
        internal static string StrType => ResourceManager.GetString("StrType");
        internal static string StrAddMultipleDiscardChangesMsg => ResourceManager.GetString("StrAddMultipleDiscardChangesMsg");
        internal static string StrAddMultipleDiscardChangesTitle => ResourceManager.GetString("StrAddMultipleDiscardChangesTitle");
        internal static string StrAddMultipleFormValidationError => ResourceManager.GetString("StrAddMultipleFormValidationError");
        internal static string StrAddMultipleQBRetainedEarningsAccountUsed => ResourceManager.GetString("StrAddMultipleQBRetainedEarningsAccountUsed");
        internal static string StrAddMultipleRequireAccountsWarningForExpenseAccount => ResourceManager.GetString("StrAddMultipleRequireAccountsWarningForExpenseAccount");
        internal static string StrAddMultipleRequireAccountsWarningForIncomeAccount => ResourceManager.GetString("StrAddMultipleRequireAccountsWarningForIncomeAccount");
        internal static string StrAddMultipleRequireAccountsWarningTitle => ResourceManager.GetString("StrAddMultipleRequireAccountsWarningTitle");
        internal static string StrAddMultipleValidateAccountCannotBeAPorAR => ResourceManager.GetString("StrAddMultipleValidateAccountCannotBeAPorAR");
        internal static string StrAddMultipleValidateAccountCantUseThisAccount => ResourceManager.GetString("StrAddMultipleValidateAccountCantUseThisAccount");
        internal static string StrAddMultipleValidateAccountCantUseUndepositedFunds => ResourceManager.GetString("StrAddMultipleValidateAccountCantUseUndepositedFunds");
        internal static string StrAddMultipleValidateAccountNeedsToBeBalanceSheet => ResourceManager.GetString("StrAddMultipleValidateAccountNeedsToBeBalanceSheet");
        internal static string StrAddMultipleValidateAccountTitle => ResourceManager.GetString("StrAddMultipleValidateAccountTitle");
        internal static string StrAddMultipleValidateAccountUseVendors => ResourceManager.GetString("StrAddMultipleValidateAccountUseVendors");
        internal static string StrAddMultipleValidateAccountUseCustomers => ResourceManager.GetString("StrAddMultipleValidateAccountUseCustomers");
        internal static string StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount => ResourceManager.GetString("StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount");
        internal static string StrWarningUncategorizedExpense => ResourceManager.GetString("StrWarningUncategorizedExpense");
        internal static string StrWarningUncategorizedIncome => ResourceManager.GetString("StrWarningUncategorizedIncome");
        internal static string strWarningRetainedEarnings => ResourceManager.GetString("strWarningRetainedEarnings");
    }
}
