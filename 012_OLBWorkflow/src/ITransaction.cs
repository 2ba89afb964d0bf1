namespace OLB_Workflow
{
    /// <summary>
    /// A transaction as TransactionCreator reads it: its header, then its split lines (targets)
    /// one by one through SetFirstTarget and SetNextTarget.
    /// </summary>
    public interface ITransaction
    {
        string GetSpecialInstructions();
        TxnType GetTransactionType();
        string GetTransactionTypeString();
        string GetDate();
        string GetNumber();
        string GetName();
        string GetAmount();
        string GetAccount();
        string GetMemo();
        TargetStatus SetFirstTarget();
        TargetStatus SetNextTarget();
        string GetTargetAccount();
        string GetTargetAmount();
        string GetTargetMemo();
        string GetTargetName();
        string GetTargetClass();
        string GetTargetBillable();
        string GetTargetCheckNumber();
        string GetTargetTransactionTypeString();
        string GetTargetType();
        string GetTargetRecNum();
        string GetTargetPayment();
    }
}
