/*
 * Maps each TxnType to the type string the transaction XML uses. Several kinds share one string:
 * both transfers and money-in credit card payments give the transfer type, and both liability
 * kinds give the general journal type. None, and any other value, gives "".
 */
namespace OLB_Workflow
{
    /// <summary>
    /// The register's name of each kind of transaction, as the transaction XML carries it.
    /// </summary>
    public class TxnTypeHelper
    {
        /// <summary>
        /// A single shared instance is created when the type is first used; it holds no state.
        /// </summary>
        private static readonly TxnTypeHelper m_instance = new TxnTypeHelper();

        public static TxnTypeHelper GetInstance()
        {
            return m_instance;
        }

        public string GetTranscationType(TxnType txnType)
        {
            switch (txnType)
            {
                case TxnType.Match:
                    return UIData.strTransactionTypeMatch;
                case TxnType.MIDeposit:
                    return UIData.strTransactionTypeDeposit;
                case TxnType.MITranfser:
                case TxnType.MOTransfer:
                case TxnType.MICCPayment:
                    // A credit card payment coming in is recorded as a transfer, the same as the
                    // two transfer kinds.
                    return UIData.strTransactionTypeTransfer;
                case TxnType.MILiability:
                case TxnType.MOLiability:
                    return UIData.strTransactionTypeGENJRNL;
                case TxnType.MOPayment:
                    return UIData.strTransactionTypeCheck;
                case TxnType.MOBillPayment:
                    return UIData.strTransactionTypeBillPayment;
                case TxnType.MOCCCharge:
                    return UIData.strTransactionTypeCreditCard;
                case TxnType.MOCCCredit:
                    return UIData.strTransactionTypeCreditCardCredit;
                default:
                    return "";
            }
        }
    }
}
