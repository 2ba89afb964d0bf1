namespace OLB_Workflow.WPF.Model
{
    /// <summary>
    /// The workflow actions the usage logger records.
    /// </summary>
    public enum LoggerAction
    {
        LogAddAction,
        LogDeleteAction,
        LogRowAction,
        LogTransactionList,
        LogUnmatchAction,
        LogValidationError,
        LogWorkflow,
        LogWorkflowAction,
    }
}
