namespace OLB_Workflow
{
    /// <summary>
    /// What a downloaded row becomes in the register: money in (MI) or money out (MO) of the online
    /// banking account, by kind.
    /// </summary>
    public enum TxnType
    {
        None,
        Match,
        MIDeposit,
        MITranfser,
        MICCPayment,
        MILiability,
        MOPayment,
        MOTransfer,
        MOBillPayment,
        MOCCCharge,
        MOCCCredit,
        MOLiability,
    }

    /// <summary>
    /// Where the walk over a transaction's split lines stands.
    /// </summary>
    public enum TargetStatus
    {
        TargetNone,
        TargetBegin,
        TargetNext,
        TargetEmpty,
        TargetEnd,
    }

    /// <summary>
    /// The kind of transaction the user chose among a pane's other options.
    /// </summary>
    public enum TransactionOption
    {
        None,
        CreateAPayment,
        CreditCardCredit,
        CreditCardPayment,
        FindAMatchMoneyIn,
        FindAMatchMoneyOut,
    }

    /// <summary>
    /// The right-hand grid that Tab is walking through.
    /// </summary>
    public enum CurrentGridForTabbing
    {
        None,
        SimpleTxnGrid,
        BillPaymentGrid,
        DepositListGrid,
        DepositOpenInvoicesGrid,
        DepositUndepositedFundsGrid,
    }
}
