/*
 * Adds static word and character lists to the UICtrl_OLBWorkflow partial class, shared by every
 * instance, and declares private delegate types grouped into regions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace OLB_Workflow
{
    public partial class UICtrl_OLBWorkflow : UserControl
    {
        /// <summary>
        /// Three fixed words, held in one static list that every control instance shares.
        /// </summary>
        static private List<string> RuleExceptionList = new List<string> { "Check", "ATM", "ACH" };
        /// <summary>
        /// Holds whitespace characters and the ten digits, so any text split on these characters
        /// loses its numbers as well as its spaces.
        /// </summary>
        static private List<char> Seperator = new List<char> { ' ', '\t', '\r', '\n', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };

        #region Invoke Delegate
        /// <summary>
        /// Carries an association view together with two name strings in a single call.
        /// </summary>
        private delegate void D_SetAccountDataViewAndDisplay(DataView accountAssocView, string strQBLongAccountName, string strLongName);
        private delegate void D_DoResetDepositGridCellToZeroZero(DataGridView DGV, DataGridViewCell DGVC);
        private delegate void D_DoResetSimpleTxnGridCellToZeroZero();
        private delegate void D_TabToNextControl(bool bForward);
        private delegate void m_DHandleAcceptOrAdd();
        #endregion

        #region Extern Functions
        private delegate void D_ResetStopAddNew();
        #endregion

        #region Functions which need invoking
        private delegate void D_ShowOLBModePreference();
        private delegate void D_DisplayOpenBillsMessage();
        private delegate void D_DoBillPaymentGridMouseClicked(int nRowIndex, int nColIndex);
        private delegate void D_DoCloseOLB_Workflow();
        #endregion

        #region Reset API
        private delegate void D_DoSelectFirstControl();
        #endregion
    }
}
