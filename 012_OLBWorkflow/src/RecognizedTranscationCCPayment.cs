/*
 * Fills the credit card payment pane for a recognized transaction by running the payment pane's
 * own filling, then putting the LHS selected item description in as the payee.
 */
using System;

namespace OLB_Workflow
{
    class RecognizedTranscationCCPayment : CreateCreditCardPaymentUI
    {
        public RecognizedTranscationCCPayment(UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow)
        {
        }

        public override string GetPaneTypeName()
        {
            return Resource.StrRecognizedTransactionCCPayment; 
        }

        public override void Fill()
        {
            try
            {
                base.Fill();
                // Unlike the other recognized panes, this one writes the payee to the payment
                // transaction control.
                m_UICtrl_OLBWorkflow.m_ctrlCCPaymentTransaction
                    .PayeeName = m_UICtrl_OLBWorkflow.GetLHSSelectedItemDescription();
            }
            catch (Exception ex)
            {
                // Errors are shown, not rethrown.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }//Fill
    }
}
