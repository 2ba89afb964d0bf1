/*
 * Specializes the credit card charge pane so that, after the base pane fills itself, the payee
 * name is taken from the description of the item selected on the left.
 */
using System;
using System.Windows.Forms;

namespace OLB_Workflow
{
    class RecognizedTransactionCCCharge : CreateCreditCardChargeUI
    {
        public RecognizedTransactionCCCharge(
                  UICtrl_OLBWorkflow uiCtrl_OLBWorkflow)
            : base(uiCtrl_OLBWorkflow)
        {}
        
        public override String GetPaneTypeName()
        {
            return Resource.StrRecognizedTransactionCCCharge;
        }

        public override void Fill()
        {   
	        try
            {
    	        base.Fill();
                m_UICtrl_OLBWorkflow.m_ctrlSimpleTransaction.SetPayeeName(
                                     m_UICtrl_OLBWorkflow.GetLHSSelectedItemDescription());
            }
            catch (Exception Ex)
            {
              // Any failure from the base fill or the payee lookup is shown to the user instead of
              // propagating.
              MessageBox.Show(Ex.ToString());
            }
        }
    }
}
