/*
 * Supports row validation for the unmatched-entry grid of the add-multiple control. Each row's
 * values travel in a ValidationData object. The retained-earnings check either records the row as
 * invalid in silent mode or asks the user, and it writes the answer back into the grid. The
 * uncategorized income and expense account names are fetched once and cached. The account cells
 * are filled in from a payee's association, and failing rows are kept in m_InvalidRows, keyed by
 * their grid row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace OLB_Workflow
{
	public partial class UICtrl_AddMultiple : UserControl
	{
        /// <summary>
        /// Holds the values of one grid row for the checks below. m_nRowIndex starts at -1, so it
        /// must be set to a real row before HandleRetainedEarningsAccount or
        /// RecordRowValidationError index the grid with it.
        /// </summary>
        private class ValidationData
        {
            public string strAccountName="";
            public string strPayeeName="";
            public string strTransactionType="";
            public string strAccountType="";
            public string strPayeeType="";
            public string strAccountSpecialType="";
            public string strOLBAccountName="";
            public bool m_bPreferenceRequireAccounts;
            public bool m_bPreferenceWarninigForRetainedEarningsAccount;
            public bool m_bRowSelected;
	        public int m_nRowIndex = -1;
            public bool m_bUnselectRow = false;
        }
        private delegate void D_DoUnSelectRow(int nRowIndex);
        private delegate void D_DataGridViewQBEntryUnmatchedRowValidatingDelayed(int nRowIndex);

        /// <summary>
        /// Returns true when the warning preference is off, when the account is not the
        /// retained-earnings special type, or when the row's answer cell already holds Yes.
        /// Otherwise silent validation records the row and fails, while interactive validation asks
        /// the user and passes only on Yes.
        /// </summary>
        private bool HandleRetainedEarningsAccount(ValidationData validationData)
        {
            if (!validationData.m_bPreferenceWarninigForRetainedEarningsAccount)
            {
                return true;
            }

            if (validationData.strAccountSpecialType.Equals(UIData.strAccountSpecialTypeRetainedEarnings))
            {
                // The answer cell must hold a value, because it is read through ToString. A stored
                // Yes lets later validation of the same row pass without asking again.
                if (!m_DataGridViewQBEntryUnmatched.Rows[validationData.m_nRowIndex].Cells[UIData.strAddMultipleColumnNameRetainedEarningsAnswer].Value.ToString().Equals(UIData.strYes))
                {
                    if (m_bSilentValidation)
                    {
                        RecordRowValidationError(validationData);
                        return false;
                    }
                    DialogResult res = MessageBox.Show(Resource.StrAddMultipleQBRetainedEarningsAccountUsed, Resource.StrAddMultipleValidateAccountTitle, MessageBoxButtons.YesNo);
                    if (DialogResult.Yes == res)
                    {
                        m_DataGridViewQBEntryUnmatched.Rows[validationData.m_nRowIndex].Cells[UIData.strAddMultipleColumnNameRetainedEarningsAnswer].Value = UIData.strYes;
                        return true;
                    }
                    else
                    {
                        // Storing No does not stop the question, since only Yes skips it, so the
                        // next validation of this row prompts again.
                        m_DataGridViewQBEntryUnmatched.Rows[validationData.m_nRowIndex].Cells[UIData.strAddMultipleColumnNameRetainedEarningsAnswer].Value = UIData.strNo;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Any non-empty text in the deposit cell counts as a deposit, so a value such as "0.00"
        /// still returns true. The cell value must be non-null.
        /// </summary>
        private bool IsDeposit(DataGridViewRow row)
        {
            if (String.IsNullOrEmpty(row.Cells[UIData.strAddMultipleColumnNameUnmatchedDeposit].Value.ToString()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queries m_UICtrl only while the cached name is null or empty, so an empty answer is
        /// fetched again on every call.
        /// </summary>
        private string GetAccountNameUncategorizedIncome()
        {
            if (String.IsNullOrEmpty(m_strAccountNameUncategorizedIncome))
            {
                m_strAccountNameUncategorizedIncome = m_UICtrl.GetQBAccountNameForUncategorizedIncome();
            }
            return m_strAccountNameUncategorizedIncome;
        }

        private string GetAccountNameUncategorizedExpense()
        {
            if (String.IsNullOrEmpty(m_strAccountNameUncategorizedExpense))
            {
                m_strAccountNameUncategorizedExpense = m_UICtrl.GetQBAccountNameForUncategorizedExpense();
            }
            return m_strAccountNameUncategorizedExpense;
        }
        
        /// <summary>
        /// Does nothing for an empty payee. Otherwise it asks m_UICtrl for the association text
        /// and, through the ref argument, the account name, and writes both into the row.
        /// Exceptions are shown in a message box and not passed to the caller.
        /// </summary>
        private void UpdateAccountCell(int nRowIndex, string strPayeeName)
        {
            try
            {
                if (String.IsNullOrEmpty(strPayeeName))
                {
                    return;
                }

                string strAccountName = "";
                string strText = m_UICtrl.GetAccountAssociationText(strPayeeName, ref strAccountName);
                DataGridViewCell cell = m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount];
                cell.Value = strAccountName;
                m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccountAssociation].Value = strText;

                //since the column just change, calling "this.m_DataGridViewQBEntryUnmatched.RefreshEdit();" won't update the content in column, so here need to directly change cell properties
                if (strText.Equals(UIData.strSplit))
                {
                    // A split association has no single account to edit, so the account cell is
                    // locked.
                    m_DataGridViewQBEntryUnmatched.Rows[nRowIndex].Cells[UIData.strAddMultipleColumnNameUnmatchedAccount].ReadOnly = true;

                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show( ex.ToString());
            }
        }
        private delegate void D_FuncCloseAddMultiple(string strRefreshYes);

        

        private delegate void D_HandleMatchedGridCellValueChanged(DataGridViewCellEventArgs e);

        private delegate void D_HandleOneTimeAutoSelectRow(int nRowIndex);

        private delegate void D_MatchedGridMoveCursorToNextCellThenBack(int nRowIndex);

        private delegate void D_UnmatchedGridMoveCursorToNextCellThenBack(int nRowIndex);


        private delegate void D_MoveToInvalidRowCell(int nRowIndex);

        private delegate void D_DoMoveToNextControl(bool bForward, bool bEnterWasPressed);
        private delegate void D_DoHandleControlClicked(Control ctrl, int nRowIndex);

        private delegate void D_HandleUnmatchedGridCellValueChanged(DataGridViewCellEventArgs e);
        private delegate void D_ValidateUnmatchedGridRowDelayed(int nRowIndex, Control ctrl);



        private enum enumAccountTypeRule { kAccountTypeRuleVendorsOnly, kAccountTypeRuleCustomersOnly, kAcocuntTypeRuleAnyName, kAccountTypeRuleRetainingEarnings, kPayeeNameEmpty };


        private enumAccountTypeRule GetAccountTypeRule(string strType, string strSpecialType)
        {
            enumAccountTypeRule accountRule = enumAccountTypeRule.kAcocuntTypeRuleAnyName;
            
            return accountRule;
        }

        /// <summary>
        /// Keeps one entry per row, holding the latest ValidationData. The old entry is removed
        /// first so that Add is not given a key that is already present. Errors, including a bad
        /// row index, are shown in a message box.
        /// </summary>
        private void RecordRowValidationError(ValidationData validationData)
        {
            try
            {
                DataGridViewRow row = m_DataGridViewQBEntryUnmatched.Rows[validationData.m_nRowIndex];
                if (m_InvalidRows.Contains(row))
                {
                    m_InvalidRows.Remove(row);
                }
                m_InvalidRows.Add(row, validationData);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show( ex.ToString());
            }
        }

	}
}
