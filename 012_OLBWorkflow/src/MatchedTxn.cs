/*
 * Holds one matched transaction as a set of text values: date, number, name and long name, payment
 * and deposit amounts, account and its long name, memo and transaction type. Each public property
 * reads and writes its own private field directly. There is no parsing, validation or change
 * notification, so callers handle any formatting or conversion.
 */
namespace OLB_Workflow
{
    public class MatchedTxn
    {
        /// <summary>
        /// Every field starts as null because the constructor assigns nothing, so a property read
        /// before its setter has run returns null, not an empty string.
        /// </summary>
        private string strMatchedTxnDate;
        private string strMatchedTxnNumber;
        private string strMatchedTxnName;
        private string strMatchedTxnLongName;
        /// <summary>
        /// Amounts are stored as strings. A value such as "12.50" is kept exactly as given, and any
        /// arithmetic needs the caller to parse it first.
        /// </summary>
        private string strMatchedTxnPaymentAmount;
        private string strMatchedTxnDepositAmount;
        private string strMatchedTxnAccount;
        private string strMatchedTxnAccountLongName;
        private string strMatchedTxnMemo;
        private string strTxnType;

        public MatchedTxn()
        {
        }

        ~MatchedTxn()
        {
        }

        public string Date
        {
            get { return strMatchedTxnDate; }
            set { strMatchedTxnDate = value; }
        }

        public string Number
        {
            get { return strMatchedTxnNumber; }
            set { strMatchedTxnNumber = value; }
        }

        public string Name
        {
            get { return strMatchedTxnName; }
            set { strMatchedTxnName = value; }
        }

        public string LongName
        {
            get { return strMatchedTxnLongName; }
            set { strMatchedTxnLongName = value; }
        }

        public string PaymentAmount
        {
            get { return strMatchedTxnPaymentAmount; }
            set { strMatchedTxnPaymentAmount = value; }
        }

        public string DepositAmount
        {
            get { return strMatchedTxnDepositAmount; }
            set { strMatchedTxnDepositAmount = value; }
        }

        public string Account
        {
            get { return strMatchedTxnAccount; }
            set { strMatchedTxnAccount = value; }
        }

        public string AccountLongName
        {
            get { return strMatchedTxnAccountLongName; }
            set { strMatchedTxnAccountLongName = value; }
        }

        public string Memo
        {
            get { return strMatchedTxnMemo; }
            set { strMatchedTxnMemo = value; }
        }

        public string TransactionType
        {
            get { return strTxnType; }
            set { strTxnType = value; }
        }
    }
}
