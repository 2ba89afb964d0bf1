namespace LeftNavigationPane.AlertsAndNotifications.Model
{
    /// <summary>
    /// The kinds of item in the alerts pane: single transactions, the per-type summaries of
    /// entered and due transactions, and the two subtree headings.
    /// </summary>
    public enum QBTransactionTYPE
    {
        NOTSET,
        APCREDITCARDREFUND,
        ARREFUNDCREDITCARD,
        BILL,
        BILLPAYMENTCHECK,
        BILLPAYMENTCREDITCARD,
        BUILDASSEMBLY,
        CHECK,
        CREDITCARDCHARGE,
        CREDITMEMO,
        DEPOSIT,
        ESTIMATE,
        GENERALJOURNAL,
        INVENTORYADJUSTMENT,
        INVENTORYTRANSFER,
        INVOICE,
        ITEMRECEIPT,
        LIABILITYADJUSTMENT,
        LIABILITYCHECK,
        PAYCHECK,
        PURCHASEORDER,
        RECEIVEPAYMENT,
        SALESORDER,
        SALESRECEIPT,
        SALESTAXPAYMENTCHECK,
        STATEMENTCHARGE,
        TODO,
        TRANSFER,
        YTDADJUSTMENT,
        VENDORCREDIT,
        VEHICLEMILEAGE,
        TIMESHEET,
        APCREDITCARDREFUNDSENTEREDSUMMARY,
        ARREFUNDCREDITCARDSENTEREDSUMMARY,
        BILLSENTEREDSUMMARY,
        BILLPAYMENTSENTEREDSUMMARY,
        BUILDASSEMBLYSENTEREDSUMMARY,
        CHECKSENTEREDSUMMARY,
        CREDITCARDCHARGESENTEREDSUMMARY,
        CREDITMEMOSENTEREDSUMMARY,
        DEPOSITSENTEREDSUMMARY,
        ESTIMATESENTEREDSUMMARY,
        GENERALJOURNALSENTEREDSUMMARY,
        INVENTORYADJUSTMENTSENTEREDSUMMARY,
        INVENTORYTRANSFERSENTEREDSUMMARY,
        INVOICESENTEREDSUMMARY,
        ITEMRECEIPTSENTEREDSUMMARY,
        LIABILITYADJUSTMENTSENTEREDSUMMARY,
        LIABILITYCHECKSENTEREDSUMMARY,
        PAYCHECKSENTEREDSUMMARY,
        PURCHASEORDERSENTEREDSUMMARY,
        RECEIVEPAYMENTSENTEREDSUMMARY,
        SALESORDERSENTEREDSUMMARY,
        SALESRECEIPTSENTEREDSUMMARY,
        SALESTAXPAYMENTCHECKSENTEREDSUMMARY,
        STATEMENTCHARGESENTEREDSUMMARY,
        TRANSFERSENTEREDSUMMARY,
        YTDADJUSTMENTSENTEREDSUMMARY,
        VENDORCREDITSENTEREDSUMMARY,
        VEHICLEMILEAGEENTEREDSUMMARY,
        TIMESHEETEREDSUMMARY,
        BILLSDUESUMMARY,
        INVOICESDUESUMMARY,
        STATEMENTCHARGESDUESUMMARY,
        SALESORDERDUESUMMARY,
        TODOSUMMARY,
        TRANSACTIONSDUE,
        TRANSACTIONSENTERED
    }

    /// <summary>
    /// The status the host sends for a transaction or To Do.
    /// </summary>
    public enum TxnStatus
    {
        OPEN,
        CLOSED,
        INACTIVE,
        PENDING,
        INVOICEDFULL,
        PAID,
        RECEIVEDINFULL
    }

    /// <summary>
    /// The subtrees of the alerts pane.
    /// </summary>
    public enum TransactionStateType
    {
        DueTransactions
    }

    /// <summary>
    /// An item placed in the alerts pane's tree: subtree, type group, leaf key and sort order.
    /// </summary>
    public interface INodeData
    {
        TransactionStateType GetNodeSubTreeType();
        string GetStateLevelId();
        string GetTypeLevelId();
        double GetSortingIndex();
        string GetLeafLevelId();
    }
}
