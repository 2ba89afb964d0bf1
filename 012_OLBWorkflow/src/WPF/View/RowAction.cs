using System.ComponentModel;

namespace OLB_Workflow.WPF.View
{
    /// <summary>
    /// Enumerated list of history actions
    /// </summary>
    public enum RowAction
    {
        /// <summary>
        /// Empty history item that can be immediately written to
        /// </summary> 
        [MatchingId(1000)]
        Empty,

        /// <summary>
        /// Row added by the OLB_Workflow user using the "Add Transaction to FenriVex" button
        /// </summary> 
        [MatchingId(1101), Description("Imported (Button)")]
        Button,

        /// <summary>
        /// Row added by the OLB_Workflow user by dragging and dropping from OLB to QBWC
        /// </summary>
        [MatchingId(1102), Description("Imported to QBWC")]
        DraggedAndDropped,

        /// <summary>
        /// Row added by the FenriVex user by pulling using the "pull full data" button or the incremental "pull" button
        /// </summary> 	 
        [MatchingId(1103), Description("Imported (Pull)")]
        Pull,

        /// <summary>
        /// Row actions of the workflow's action menu; MatchingId is the right-hand option that
        /// the action opens.
        /// </summary>
        [MatchingId(1), Description("Deposit to Undeposited Funds")]
        UndepositedFunds,

        [MatchingId(2), Description("Pay a Bill")]
        PayBill,

        [MatchingId(1), Description("Record an Expense")]
        RecordExpense,

        [MatchingId(1), Description("Record a Credit Card Credit")]
        RecordCCCredit,

        [MatchingId(2), Description("Record a Credit Card Payment")]
        RecordCCPayment,

        [MatchingId(1), Description("Record a Credit Card Charge")]
        RecordCCCharge,

        [MatchingId(1), Description("Record a Liability Payment")]
        RecordLiabilityPayment,

        [MatchingId(1), Description("Record a Liability Charge")]
        RecordLiabilityCharge,
    }
}
