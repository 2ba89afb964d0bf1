/*
 * Holds, in one static class, the strings the workflow and the host must agree on: column names of
 * the downloaded rows and of the grids, and the literal values stored in those columns or sent by
 * the host. UIDataProvider builds its DataTable filters and its status and money-side tests from
 * these constants, and its transaction-type switch compares the host's account type against them.
 * Each value must therefore match the host's data exactly.
 */
namespace OLB_Workflow
{
    /// <summary>
    /// The names the workflow shares with the host: the columns of the downloaded rows and of the
    /// Add Multiple grids, and the values the host's data uses for statuses, transaction types,
    /// account types and name types.
    /// </summary>
    public class UIData
    {
        // Columns of the downloaded rows (the host's OLBData table).
        public static string GetDownloadedPayeeIDColumnName() { return "ID"; }
        /// <summary>
        /// Like the ID getter above, these return fixed names. FindRow searches the ID column and
        /// returns the first row whose ID matches.
        /// </summary>
        public static string GetDownloadedPayeeDateColumnName() { return "Date"; }
        public static string GetDownloadedPayeeNumberColumnName() { return "Number"; }
        public static string GetDownloadedPayeeDescriptionColumnName() { return "Description"; }
        public static string GetDownloadedPayeeNameColumnName() { return "Payee"; }
        /// <summary>
        /// Returns the same column name as the description getter, so code asking for the renamed
        /// name reads the Description column.
        /// </summary>
        public static string GetDownloadedPayeeNameRenamedColumnName() { return "Description"; }
        public static string GetDownloadedMemoColumnName() { return "Memo"; }
        /// <summary>
        /// Status holds one of the three status values below. IsMatched, IsPreFill and the count
        /// methods in UIDataProvider compare it as a plain string.
        /// </summary>
        public const string strLHSDataColumnNameStatus = "Status";
        /// <summary>
        /// A row counts as money in when its Deposit cell is non-empty, whatever Payment holds.
        /// </summary>
        public const string strLHSDataColumnNamePayment = "Payment";
        public const string strLHSDataColumnNameDeposit = "Deposit";
        public const string strLHSDataColumnNameQBLongName = "QBLongName";
        /// <summary>
        /// The bank's own transaction code. GetTransactionType upper-cases it and looks only for
        /// PAYMENT and XFER; a table without this column is treated as having no code.
        /// </summary>
        public const string strLHSDataColumnNameBankTransactionType = "TrnType";
        public const string strMatchingAccountByRules = "MatchingAccount";

        /// <summary>
        /// Renamed marks a row a rule prefilled. It is counted as auto-filled, and it opens a
        /// recognized-transaction pane where the row's kind has one.
        /// </summary>
        public const string strStatusTypeMatched = "Matched";
        public const string strStatusTypeUnmatched = "Unmatched";
        public const string strStatusTypeRenamed = "Renamed";

        // Transaction types of the register.
        public const string strTransactionTypeMatch = "Match";
        /// <summary>
        /// These are register type names as text, separate from the TxnType enum values that
        /// GetTransactionType returns.
        /// </summary>
        public const string strTransactionTypeCheck = "Check";
        public const string strTransactionTypeBillPayment = "BillPaymentCheck";
        public const string strTransactionTypeCreditCard = "CreditCardCharge";
        public const string strTransactionTypeCreditCardCredit = "CreditCardCredit";
        public const string strTransactionTypeDeposit = "Deposit";
        public const string strTransactionTypeGENJRNL = "GeneralJournal";
        public const string strTransactionTypeTransfer = "Transfer";

        // Account types, special account types and name types of the host's lists.
        public const string strAccountTypeBank = "Bank";
        /// <summary>
        /// GetTransactionType matches Credit Card and Other Current Liability against the host's
        /// type exactly, spaces included. Any other type, Bank among them, falls to the bank rules.
        /// </summary>
        public const string strAccountTypeCreditCard = "Credit Card";
        public const string strAccountTypeOtherCurrentLiability = "Other Current Liability";
        public const string strAccountTypeAccountsPayable = "Accounts Payable";
        public const string strAccountTypeAccountsReceivable = "Accounts Receivable";
        public const string strAccountSpecialTypeRetainedEarnings = "RetainedEarnings";
        public const string strAccountSpecialTypeSalesTax = "SalesTax";
        public const string strAccountSpecialTypeUndepositedFunds = "UndepositedFunds";
        /// <summary>
        /// Vendor is the Type value RefreshQBNamesDataBinding filters names on for the vendors
        /// list.
        /// </summary>
        public const string strQBNameTypeVendor = "Vendor";
        public const string strQBNameTypeCustomerJob = "Customer:Job";
        public const string strQBNameTypeJob = "Job";

        // Columns of the account association view of a name.
        public const string strQBLongAccountName = "AccountLongName";

        // Answers and codes.
        public const string strYes = "Yes";
        public const string strNo = "No";
        /// <summary>
        /// These are the codes GetAccountAssociationText returns: 0 when no account was used with a
        /// name, 1 for exactly one, and Split for more.
        /// </summary>
        public const string strZero = "0";
        public const string strOne = "1";
        public const string strSplit = "Split";
        public const string strFALSE = "FALSE";
        /// <summary>
        /// These are the texts of the link that opens and closes the options panel; while the panel
        /// is open, the link offers to hide it.
        /// </summary>
        public const string strShowOptionsShowMsg = "Show Other Options";
        public const string strShowOptionsHideMsg = "Hide Other Options";

        // Columns of the right-hand grids.
        public const string strFirstColumnNameBillPayments = "SelectBill";
        public const string strLastColumnNameBillPayments = "BillPayment";
        /// <summary>
        /// Each right-hand grid names its date column differently, so code must use the constant of
        /// the grid at hand.
        /// </summary>
        public const string strDepositBillPaymentTableColumnNameDate = "BillDate";
        public const string strDepositManualMatchColumnNameDate = "Date";
        public const string strDepositOpenInvoicesColumnNameDate = "OIDate";
        public const string strDepositUndepositedFundsColumnNameDate = "UFDate";

        // Columns of the Add Multiple grids.
        public const string strAddMultipleColumnNameMatchedAdd = "MatchedAdd";
        /// <summary>
        /// Each name carries its grid's prefix, Matched or Unmatched, which keeps the two grids'
        /// column names apart.
        /// </summary>
        public const string strAddMultipleColumnNameMatchedStatus = "MatchedStatus";
        public const string strAddMultipleColumnNameMatchedDate = "MatchedDate";
        public const string strAddMultipleColumnNameMatchedDownloadedTxnID = "MatchedDownloadedTxnID";
        public const string strAddMultipleColumnNameUnmatchedAdd = "UnmatchedAdd";
        public const string strAddMultipleColumnNameUnmatchedStatus = "UnmatchedStatus";
        public const string strAddMultipleColumnNameUnmatchedType = "UnmatchedType";
        public const string strAddMultipleColumnNameUnmatchedDate = "UnmatchedDate";
        public const string strAddMultipleColumnNameUnmatchedNumber = "UnmatchedNumber";
        public const string strAddMultipleColumnNameUnmatchedDownloadedName = "UnmatchedDownloadedName";
        public const string strAddMultipleColumnNameUnmatchedPayee = "UnmatchedPayee";
        public const string strAddMultipleColumnNameUnmatchedAccount = "UnmatchedAccount";
        public const string strAddMultipleColumnNameUnmatchedClass = "UnmatchedClass";
        public const string strAddMultipleColumnNameUnmatchedPayment = "UnmatchedPayment";
        public const string strAddMultipleColumnNameUnmatchedDeposit = "UnmatchedDeposit";
        /// <summary>
        /// GetUnmatchedTransactionTypeForUnboundDataGridViewRow reads this cell to find the
        /// downloaded row behind an unbound grid row.
        /// </summary>
        public const string strAddMultipleColumnNameUnmatchedDownloadedTxnID = "UnmatchedDownloadedTxnID";
        public const string strAddMultipleColumnNameUnmatchedAccountAssociation = "UnmatchedAccountAssociation";
        public const string strAddMultipleColumnNameUnmatchedDataPayee = "UnmatchedDataPayee";
        public const string strAddMultipleColumnNameUnmatchedDataRenamedName = "UnmatchedDataRenamedName";
        public const string strAddMultipleColumnNameUnmatchedDataMemo = "UnmatchedDataMemo";
        public const string strAddMultipleColumnNameRetainedEarningsAnswer = "RetainedEarningsAnswer";
        public const string strAddMultipleColumnNameRowAutoSelected = "RowAutoSelected";
    }
}
