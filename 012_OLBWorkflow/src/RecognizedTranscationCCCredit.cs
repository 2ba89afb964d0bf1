/*
 * Fills the credit card credit pane for a recognized transaction by running the credit pane's own
 * filling, then setting the payee to the LHS selected item description.
 */
using System;

namespace OLB_Workflow
{
    class RecognizedTranscationCCCredit:CreateCreditCardCreditUI
    {
        public RecognizedTranscationCCCredit(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow)
        {
        }

        public override string GetPaneTypeName()
        {
            return Resource.StrRecognizedTransactionCCCredit;
        }

        public override void Fill()
        {
            try
            {
                base.Fill();
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction
                    .SetPayeeName(m_UICtrl_OLBWorkflow.GetLHSSelectedItemDescription());
            }
            catch (Exception ex)
            {
                // Any error is shown in full and not rethrown; the payee may stay unset if base
                // filling failed.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }//Fill
    }
}
