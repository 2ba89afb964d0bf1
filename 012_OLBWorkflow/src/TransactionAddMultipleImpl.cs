/*
 * Presents one unmatched row of the Add Multiple grid through ITransaction by reading its cells by
 * column name. The walk has exactly one split line: SetFirstTarget returns TargetBegin and
 * SetNextTarget returns TargetEnd. That line carries the row's account, class and whole amount.
 * The header carries no account.
 */
using System.Windows.Forms;

namespace OLB_Workflow
{
    /// <summary>
    /// One unmatched row of the Add Multiple grid as a transaction: its payee, account and class
    /// as the user left them, with a single split line for the whole amount.
    /// </summary>
    public class TransactionAddMultipleImpl : ITransaction
    {
        private readonly DataGridViewRow m_Row;
        private readonly TxnType m_TxnType;

        public TransactionAddMultipleImpl(DataGridViewRow row, string strAccountType, TxnType txnType)
        {
            m_Row = row;
            m_TxnType = txnType;
        }

        private string Cell(string strColumnName)
        {
            object value = m_Row.Cells[strColumnName].Value;
            // A cell with no value reads as "".
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// A row left without an account goes to the uncategorized income or expense account.
        /// </summary>
        public virtual string GetSpecialInstructions()
        {
            // An account on the split line needs no instruction; special instructions apply only
            // when the account cell is empty.
            if (GetTargetAccount().Length > 0)
            {
                return "";
            }
            // A non-empty deposit cell marks money in, so it goes to the uncategorized income
            // account; otherwise the uncategorized expense account is used.
            return Cell(UIData.strAddMultipleColumnNameUnmatchedDeposit).Length > 0
                ? "<UseUncategorizedIncomeAccount>TRUE</UseUncategorizedIncomeAccount>"
                : "<UseUncategorizedExpenseAccount>TRUE</UseUncategorizedExpenseAccount>";
        }

        public TxnType GetTransactionType() { return m_TxnType; }

        public string GetTransactionTypeString()
        {
            return TxnTypeHelper.GetInstance().GetTranscationType(m_TxnType);
        }

        public virtual string GetDate()
        {
            // The cell text is parsed by OLBUIUtility.GetDateTime and written as a two-digit
            // month, a two-digit day and a four-digit year, joined by hyphens.
            return PelbeTec.OLBUIUtility.GetDateTime(Cell(UIData.strAddMultipleColumnNameUnmatchedDate)).ToString("MM-dd-yyyy");
        }

        public virtual string GetNumber() { return Cell(UIData.strAddMultipleColumnNameUnmatchedNumber); }
        public virtual string GetName() { return Cell(UIData.strAddMultipleColumnNameUnmatchedPayee); }

        public virtual string GetAmount()
        {
            string strDeposit = Cell(UIData.strAddMultipleColumnNameUnmatchedDeposit);
            // The deposit cell wins whenever it has text; if both cells are empty the amount is
            // "".
            return strDeposit.Length > 0 ? strDeposit : Cell(UIData.strAddMultipleColumnNameUnmatchedPayment);
        }

        /// <summary>
        /// The header stays without an account; the row's account travels on the single split line.
        /// </summary>
        public string GetAccount() { return ""; }
        public virtual string GetMemo() { return Cell(UIData.strAddMultipleColumnNameUnmatchedDataMemo); }
        public TargetStatus SetFirstTarget() { return TargetStatus.TargetBegin; }
        public TargetStatus SetNextTarget() { return TargetStatus.TargetEnd; }
        public virtual string GetTargetAccount() { return Cell(UIData.strAddMultipleColumnNameUnmatchedAccount); }
        public string GetTargetAmount() { return GetAmount(); }
        public string GetTargetMemo() { return ""; }
        public string GetTargetName() { return ""; }
        public virtual string GetTargetClass() { return Cell(UIData.strAddMultipleColumnNameUnmatchedClass); }
        public string GetTargetBillable() { return ""; }
        public string GetTargetCheckNumber() { return ""; }
        public string GetTargetTransactionTypeString() { return ""; }
        public string GetTargetType() { return ""; }
        public string GetTargetRecNum() { return ""; }
        /// <summary>
        /// This line never records a payment against a bill, so it reports UIData.strZero.
        /// </summary>
        public string GetTargetPayment() { return UIData.strZero; }
    }
}
