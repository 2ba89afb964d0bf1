/*
 * Fills the money-out expense pane for a recognized transaction by running the expense pane's own
 * filling, then setting the payee to the LHS selected item description.
 */
using System;

namespace OLB_Workflow
{
    class RecognizedTransactionMoneyOut : CreateAnExpenseUI
    {
        public RecognizedTransactionMoneyOut(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            :base(uiCtrl_OLBWorkflow)
        {
        }

        public override string GetPaneTypeName()
        {
            return Resource.StrRecognizedTransactionMoneyOut;
        }

        public override void Fill()
        {
            try
            {
                // The payee is set after base filling, so its value is the last one written.
                base.Fill();
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction
                    .SetPayeeName(m_UICtrl_OLBWorkflow.GetLHSSelectedItemDescription());
            }
            catch (Exception ex)
            {
                // Any error is shown as full text and not rethrown, so the pane may stay partly
                // filled.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }//Fill
    }
}
