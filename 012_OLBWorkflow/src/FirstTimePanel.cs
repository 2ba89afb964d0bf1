/*
 * Drives the welcome pane shown in the right-hand area through the shared UICtrl_OLBWorkflow
 * controller, which every member reaches through the single stored reference. Show and Hide toggle
 * the controller's welcome pane, and Initialize resets the show-options link before any showing.
 * Most other interface members do nothing or return fixed answers, so callers see a pane that
 * always validates and saves successfully and reports no selection or option.
 */
using System;
using System.Collections;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow
{
    class FirstTimePanel :  IRightHandSideUI
    {
        /// <summary>
        /// Set once in the constructor and never null-checked, so Show, Hide and Initialize fail if
        /// a null controller is passed.
        /// </summary>
        UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;

        public FirstTimePanel(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
	    {
            m_UICtrl_OLBWorkflow = uiCtrl_OLBWorkflow;
	    }
        
        public string GetPaneTypeName()
        {
            return Resource.StrFirstTimePanel;
        }

        public void RestoreRHSStateAccountListChanged(
                                           TransactionInfo currentTransactionInfo,
                                           Hashtable       selectedNames)
        {}

        public void RestoreRHSStateQBNamesListChanged(
                                           TransactionInfo currentTransactionInfo,
                                           Hashtable       selectedNames)
        {}

        public bool GetSelectedNamesIndexes(Hashtable selectedNames)
        {
            return true;
        }

        public void Show()
        {
            // Suspending layout around Show lets the pane lay out once when it becomes visible
            // instead of after each change.
            m_UICtrl_OLBWorkflow.m_ctrlWelcomePane.SuspendLayout();
            m_UICtrl_OLBWorkflow.m_ctrlWelcomePane.Show();
            m_UICtrl_OLBWorkflow.m_ctrlWelcomePane.ResumeLayout();
            
            m_UICtrl_OLBWorkflow.SetFirstTabControl(
                                 m_UICtrl_OLBWorkflow.m_LinkShowMatched);
        }
        public void Hide()
        {
            m_UICtrl_OLBWorkflow.m_ctrlWelcomePane.Hide();
        }
        public void DoRefreshDataBindingsAfterAddNew()
        {}

        public void Initialize()
        {
            // Putting back the "show" message before hiding the options keeps the link text
            // consistent with the hidden state.
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = 
                                    UIData.strShowOptionsShowMsg;

            m_UICtrl_OLBWorkflow.HideShowOptions();
        }

        public void Fill()
        {}

        public void SaveCurrentView()
        {}
        public void RestoreCurrentView()
        {}

        public void Clear()
        {}
        
        public bool Save(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            // Nothing is stored, yet success is reported so a caller's save sequence continues.
            bool bSaved = true; 
            return bSaved;
        }
        public void Edit(string strOLBTxnID, RenamingRulesData renamingRulesData)
        {}
        
		public String GetEditMenuTitle()
		{
			return string.Empty;
		}

        public int GetRowIndexForCellInitiatingAddNew()
        {
            // -1 can never match a zero-based row index, so no row is treated as starting an
            // add-new.
            return -1;
        }
        
        public void LaunchRHView(OLB_Workflow.WPF.Model.OlbTransaction transaction)
        {
        }
        
        public TransactionOption GetCurrentOptionSelection() 
        {
            // Always None, whatever the user has done.
            TransactionOption transactionOption = TransactionOption.None;
            return transactionOption;
        }

        public void RepositionPanelUp()
        {}

        public void RepositionPanelDown()
        {}
        
        public bool ValidationBeforeSave()
        {
            // Validation always passes, so Save is never blocked.
            return true;
        }
    }
}
