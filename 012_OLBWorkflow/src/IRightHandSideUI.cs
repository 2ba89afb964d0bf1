using System.Collections;

namespace OLB_Workflow
{
    /// <summary>
    /// A right-hand pane of the workflow window. The controller calls Initialize, Fill and Show
    /// when a row is chosen, Save when the user adds it, and Hide and Clear when it moves on.
    /// </summary>
    public interface IRightHandSideUI
    {
        string GetPaneTypeName();
        void RestoreRHSStateAccountListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames);
        void RestoreRHSStateQBNamesListChanged(TransactionInfo currentTransactionInfo, Hashtable selectedNames);
        bool GetSelectedNamesIndexes(Hashtable selectedNames);
        void Show();
        void Hide();
        void DoRefreshDataBindingsAfterAddNew();
        void Initialize();
        void Fill();
        void SaveCurrentView();
        void RestoreCurrentView();
        void Clear();
        bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData);
        void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData);
        string GetEditMenuTitle();
        int GetRowIndexForCellInitiatingAddNew();
        void LaunchRHView(OLB_Workflow.WPF.Model.OlbTransaction transaction);
        TransactionOption GetCurrentOptionSelection();
        void RepositionPanelUp();
        void RepositionPanelDown();
        bool ValidationBeforeSave();
    }
}
