/*
 * Checks one OlbTransaction row before it is added, deciding by whether payee and account are
 * filled and by the account's type and special type. ValidateRow clears the row's errors, gathers
 * preferences and lookups from the current workflow into a ValidationData, and hands it to one of
 * four Handle methods by the payee/account emptiness. These return false to reject the row and
 * write a message into AccountError or PayeeError, showing a message box only when
 * transactionCount is 1; with m_bSilentValidation set, they call RecordRowValidationError instead.
 * HandleEmptyAccount and HandleRetainedEarningsAccount may ask the user, and on Yes they fill the
 * account or record the answer on the transaction so the row passes. uiCtrl_OLBWorkflow and
 * transactionCount have to be set before ValidateRow is called.
 */
using System;
using System.Collections;
using System.Text;

using ManagedCommon.Utils.Tracing;
using OLB_Workflow.WPF.View;
using System.Windows;
using ManagedCommon.Model;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace OLB_Workflow.WPF.Model
{
	class Validator
	{
        /// <summary>
        /// Account names fetched lazily from uiCtrl_OLBWorkflow; an empty value means not fetched
        /// yet.
        /// </summary>
        private string m_strAccountNameUncategorizedIncome = "";
        private string m_strAccountNameUncategorizedExpense = "";

		/// <summary>
		/// Per-row snapshot of the inputs the Handle methods need, plus m_bUnselectRow, which they
		/// set when a transfer fails the balance-sheet check.
		/// </summary>
		internal class ValidationData
		{
            public int m_nRowIndex = -1;
			public string strAccountName = "";
			public string strPayeeName = "";
			public string strTransactionType = "";
			public string strAccountType = "";
			public string strPayeeType = "";
            public string strAccountSpecialType = "";
            public OlbTransaction currentTransaction;
			public string strOLBAccountName = "";
			public bool m_bPreferenceRequireAccounts;
			public bool m_bPreferenceWarninigForRetainedEarningsAccount;
			public bool m_bRowSelected;
			public bool m_bUnselectRow;
		}

        /// <summary>
        /// Needed for special-type lookups and uncategorized account names; if it is null,
        /// ValidateRow's catch swallows the resulting exception and the row passes.
        /// </summary>
        public UICtrl_OLBWorkflow uiCtrl_OLBWorkflow;
        /// <summary>
        /// A value of 1 means one row is being validated, so dialogs are shown; above 1, only the
        /// error text is written to the row.
        /// </summary>
        public int transactionCount;
        private bool m_bSilentValidation;
        private System.Text.StringBuilder m_sbValidationSummaryText;
        private System.Collections.Hashtable m_InvalidRows;

        /// <summary>
        /// ValidateRow always marks rows as selected, so for rows coming from there this falls
        /// through to HandleEmptyAccount.
        /// </summary>
        private bool HandleEmptyPayeeAndEmptyAccount(ValidationData validationData)
		{
			return (!validationData.m_bRowSelected || HandleEmptyAccount(validationData));
		}

        public string GetQBAccountIsBalanceSheet(string strAccountName)
        {
            // Returns a string, which the callers compare with UIData.strFALSE instead of treating
            // it as a bool.
            return OlbWorkflowModel.GetInstance().GetCurrentWorkflow().GetQBAccountIsBalanceSheet(strAccountName);
        }

        /// <summary>
        /// Checks run in a fixed order and the first match rejects the row: the OLB account itself,
        /// AP, AR, sales tax, undeposited funds, a transfer to a non-balance-sheet account, and
        /// finally retained earnings. With no payee, AP, AR and sales-tax accounts are rejected
        /// outright.
        /// </summary>
        private bool HandleEmptyPayeeAndNotEmptyAccount(ValidationData validationData)
        {
            // Posting to the bank account being reconciled is rejected unless that account was
            // already the transaction's original account.
            if (validationData.strOLBAccountName.Equals(validationData.strAccountName))
            {
                if (!IsTransactionRenamedWithThisAccountPrefilled(validationData))
                {
                    if (m_bSilentValidation)
                    {
                        RecordRowValidationError(validationData);
                    }
                    else
                    {
                        string strMessage = Resource.StrAddMultipleValidateAccountCantUseThisAccount;
                        // The resource text carries an "[AccountName]" token that is filled in
                        // with the chosen account.
                        strMessage = strMessage.Replace("[AccountName]", validationData.strAccountName);
                        validationData.currentTransaction.AccountError = strMessage;
                        if (transactionCount == 1)
                        {
                            MessageBox.Show(strMessage, Resource.StrAddMultipleValidateAccountTitle);
                        }
                    }
                    return false;
                }
            }
            if (validationData.strAccountType.Equals(UIData.strAccountTypeAccountsPayable))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountUseVendors;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountUseVendors, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if (validationData.strAccountType.Equals(UIData.strAccountTypeAccountsReceivable))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountUseCustomers;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountUseCustomers, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if (validationData.strAccountSpecialType.Equals(UIData.strAccountSpecialTypeSalesTax))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if (validationData.strAccountSpecialType.Equals(UIData.strAccountSpecialTypeUndepositedFunds))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountCantUseUndepositedFunds;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountCantUseUndepositedFunds, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if ((validationData.strTransactionType.Equals(UIData.strTransactionTypeTransfer)) &&
                (OlbWorkflowModel.GetInstance().GetCurrentWorkflow().GetQBAccountIsBalanceSheet(validationData.strAccountName).Equals(UIData.strFALSE)))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                // The flag tells the caller to unselect the row; the other rejections here leave
                // the selection alone.
                validationData.m_bUnselectRow = true;
                return false;
            }

			return HandleRetainedEarningsAccount(validationData);
		}

		private bool HandleNotEmptyPayeeAndEmptyAccount(ValidationData validationData)
		{
			// Same path as the empty-payee case: a selected row with no account is judged only by
			// HandleEmptyAccount.
			return (!validationData.m_bRowSelected || HandleEmptyAccount(validationData));
		}

        /// <summary>
        /// Returns true when the transaction's OriginalAccount equals the OLB account name, and
        /// also on any exception, so a lookup failure lets the row pass this check.
        /// </summary>
        private bool IsTransactionRenamedWithThisAccountPrefilled(ValidationData validationData)
        {
            try
            {
                string strEditedAccount = validationData.currentTransaction.OriginalAccount;
                if (validationData.strOLBAccountName.Equals(strEditedAccount))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Warning(ex.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// With a payee, AP accounts need a vendor, AR accounts need a customer/job or job, and
        /// sales-tax accounts need a vendor. Undeposited funds is rejected whatever the payee.
        /// Payee-type mismatches go to PayeeError; the other rejections go to AccountError.
        /// </summary>
        private bool HandleNotEmptyPayeeAndNotEmptyAccount(ValidationData validationData)
        {
            if (validationData.strOLBAccountName.Equals(validationData.strAccountName))
            {
                if (!IsTransactionRenamedWithThisAccountPrefilled(validationData))
                {
                    if (m_bSilentValidation)
                    {
                        RecordRowValidationError(validationData);
                    }
                    else
                    {
                        string strMessage = Resource.StrAddMultipleValidateAccountCantUseThisAccount;
                        strMessage = strMessage.Replace("[AccountName]", validationData.strAccountName);
                        validationData.currentTransaction.AccountError = strMessage;
                        if (transactionCount == 1)
                        {
                            MessageBox.Show(strMessage, Resource.StrAddMultipleValidateAccountTitle);
                        }
                    }
                    return false;
                }
            }
            // Example: an AP account with a payee of customer type fails here, but the same
            // account with a vendor payee moves on to the later checks.
            if (validationData.strAccountType.Equals(UIData.strAccountTypeAccountsPayable) &&
                !validationData.strPayeeType.Equals(UIData.strQBNameTypeVendor))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.PayeeError = Resource.StrAddMultipleValidateAccountUseVendors;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountUseVendors, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if (validationData.strAccountType.Equals(UIData.strAccountTypeAccountsReceivable) &&
                !validationData.strPayeeType.Equals(UIData.strQBNameTypeCustomerJob) &&
                !validationData.strPayeeType.Equals(UIData.strQBNameTypeJob))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.PayeeError = Resource.StrAddMultipleValidateAccountUseCustomers;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountUseCustomers, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if (validationData.strAccountSpecialType.Equals(UIData.strAccountSpecialTypeSalesTax) &&
                !validationData.strPayeeType.Equals(UIData.strQBNameTypeVendor))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.PayeeError = Resource.StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountUseVendorsWithSalesTaxAccount, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if (validationData.strAccountSpecialType.Equals(UIData.strAccountSpecialTypeUndepositedFunds))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountCantUseUndepositedFunds;
                    if (transactionCount == 1)
                    {
                        MessageBox.Show(Resource.StrAddMultipleValidateAccountCantUseUndepositedFunds, Resource.StrAddMultipleValidateAccountTitle);
                    }
                }
                return false;
            }
            else if ((validationData.strTransactionType.Equals(UIData.strTransactionTypeTransfer)) &&
                (OlbWorkflowModel.GetInstance().GetCurrentWorkflow().GetQBAccountIsBalanceSheet(validationData.strAccountName).Equals(UIData.strFALSE)))
            {
                if (m_bSilentValidation)
                {
                    RecordRowValidationError(validationData);
                }
                else
                {
                    // A transfer to AP or AR that got past the payee checks above gets its own
                    // message; any other non-balance-sheet account gets the balance-sheet message.
                    if (validationData.strAccountType.Equals(UIData.strAccountTypeAccountsPayable) ||
                        validationData.strAccountType.Equals(UIData.strAccountTypeAccountsReceivable))
                    {
                        validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountCannotBeAPorAR;
                        if (transactionCount == 1)
                        {
                            MessageBox.Show(Resource.StrAddMultipleValidateAccountCannotBeAPorAR, Resource.StrAddMultipleValidateAccountTitle);
                        }
                    }
                    else
                    {
                        validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet;
                        if (transactionCount == 1)
                        {
                            MessageBox.Show(Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet, Resource.StrAddMultipleValidateAccountTitle);
                        }
                    }
                }
				validationData.m_bUnselectRow = true;
                return false;
            }

			return HandleRetainedEarningsAccount(validationData);
		}

		/// <summary>
		/// Transfers always need an account and are rejected. For other types, an empty account
		/// passes unless the require-accounts preference is on. In that case a silent run rejects
		/// the row, and an interactive run chooses an income or an expense prompt.
		/// </summary>
		private bool HandleEmptyAccount(ValidationData validationData)
		{
			try
			{

				if (validationData.strTransactionType.Equals(UIData.strTransactionTypeTransfer))
				{
					if (m_bSilentValidation)
					{
						RecordRowValidationError(validationData);
					}
					else
					{
						validationData.currentTransaction.AccountError = Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet;
						if (transactionCount == 1)
						{
							MessageBox.Show(Resource.StrAddMultipleValidateAccountNeedsToBeBalanceSheet, Resource.StrAddMultipleValidateAccountTitle);
						}
					}
					validationData.m_bUnselectRow = true;
					return false;
				}

				if (validationData.m_bPreferenceRequireAccounts)
				{
					if (m_bSilentValidation)
					{
						RecordRowValidationError(validationData);
						return false;
					}
					else
					{
						bool toShowUncategorizedIncomeWarning = IsDeposit(validationData);

						// reverse the decision in case of credit card transactions
						string strTransactionType = validationData.strTransactionType;

						if (strTransactionType.Equals(UIData.strTransactionTypeCreditCardCredit) ||
							strTransactionType.Equals(UIData.strTransactionTypeCreditCard))
						{
							toShowUncategorizedIncomeWarning = (!toShowUncategorizedIncomeWarning);
						}

						if (toShowUncategorizedIncomeWarning)
						{
							// With several rows no dialog is shown: the row is rejected with the
							// warning text and the user must pick an account.
							if (transactionCount > 1)
							{
								validationData.currentTransaction.AccountError = Resource.StrWarningUncategorizedIncome;
								return false;
							}
							else
							{
								MessageBoxResult result = CustomMessageBox.Show(
												Resource.StrAddMultipleRequireAccountsWarningForIncomeAccount,
												Resource.StrAddMultipleRequireAccountsWarningTitle,
												MessageBoxButton.YesNo);

								if (MessageBoxResult.Yes == result)
								{
									validationData.currentTransaction.AddMultipleColumnNameRequiredAccountsAnswer = UIData.strYes;
									// On Yes, the empty account is filled with the uncategorized
									// income account and the row passes; the answer is also stored
									// on the transaction.
									validationData.currentTransaction.Account = GetAccountNameUncategorizedIncome();
									return true;
								}
								else
								{
									validationData.currentTransaction.AddMultipleColumnNameRequiredAccountsAnswer = UIData.strNo;
									validationData.currentTransaction.AccountError = Resource.StrWarningUncategorizedIncome;
									return false;
								}
							}
						}
						else
						{
							if (transactionCount > 1)
							{
								validationData.currentTransaction.AccountError = Resource.StrWarningUncategorizedExpense;
								return false;
							}
							else
							{
								MessageBoxResult result = CustomMessageBox.Show(
												Resource.StrAddMultipleRequireAccountsWarningForExpenseAccount,
												Resource.StrAddMultipleRequireAccountsWarningTitle,
												MessageBoxButton.YesNo);
								
								if (MessageBoxResult.Yes == result)
								{
									validationData.currentTransaction.AddMultipleColumnNameRequiredAccountsAnswer = UIData.strYes;
									validationData.currentTransaction.Account = GetAccountNameUncategorizedExpense();
									return true;
								}
								else
								{
									validationData.currentTransaction.AddMultipleColumnNameRequiredAccountsAnswer = UIData.strNo;
									validationData.currentTransaction.AccountError = Resource.StrWarningUncategorizedExpense;
									return false;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged and the row passes through the return true below.
				TraceMessage.Warning(ex.ToString());
			}
			return true;
		}

		/// <summary>
		/// Passes unless the preference is on, the account's special type is retained earnings, and
		/// the transaction has not already been answered Yes. Unlike the other handlers, it checks
		/// the several-rows case before the silent flag.
		/// </summary>
		private bool HandleRetainedEarningsAccount(ValidationData validationData)
		{
			if (!validationData.m_bPreferenceWarninigForRetainedEarningsAccount)
			{
				return true;
			}

			if ((validationData.strAccountSpecialType.Equals(UIData.strAccountSpecialTypeRetainedEarnings))
				&& (!validationData.currentTransaction.AddMultipleColumnNameRetainedEarningsAnswer.Equals(UIData.strYes)))
			{
				if (transactionCount > 1)
				{
					validationData.currentTransaction.AccountError = Resource.strWarningRetainedEarnings;
					return false;
				}
				else
				{
					if (m_bSilentValidation)
					{
						RecordRowValidationError(validationData);
						return false;
					}
					else
					{
						DialogResult result = MessageBox.Show(
												Resource.StrAddMultipleQBRetainedEarningsAccountUsed,
												Resource.StrAddMultipleValidateAccountTitle,
												MessageBoxButtons.YesNo);

						if (DialogResult.Yes == result)
						{
							// Storing Yes on the transaction means later validation of the same
							// row skips this prompt.
							validationData.currentTransaction.AddMultipleColumnNameRetainedEarningsAnswer = UIData.strYes;
							return true;
						}
						else
						{
							validationData.currentTransaction.AddMultipleColumnNameRetainedEarningsAnswer = UIData.strNo;
							validationData.currentTransaction.AccountError = Resource.strWarningRetainedEarnings;
							return false;
						}
					}
				}
			}

			return true;
		}

        /// <summary>
        /// Returns true when the row may be added. Errors are cleared first so messages from an
        /// earlier pass don't remain after the user corrects the row.
        /// </summary>
        internal bool ValidateRow(OlbTransaction transaction)
        {
			bool bResult = true;
			try
			{
                transaction.AccountError = "";
                transaction.PayeeError = "";

				ValidationData validationData = new ValidationData();
                validationData.currentTransaction = transaction;
				validationData.m_bPreferenceRequireAccounts = OlbWorkflowModel.GetInstance().GetCurrentWorkflow().IsRequireAccountsPreferenceOn();
				validationData.m_bPreferenceWarninigForRetainedEarningsAccount = OlbWorkflowModel.GetInstance().GetCurrentWorkflow().IsRetainedEarningsWarningPreferenceOn();
				validationData.m_bRowSelected = true;
				validationData.strOLBAccountName = OlbWorkflowModel.GetInstance().GetCurrentWorkflow().GetOLBAccountLongName();
				validationData.strAccountName = transaction.Account;
				validationData.strPayeeName = transaction.PayeeName;
				validationData.strTransactionType = transaction.TransactionType;
				validationData.strAccountType = "";
				validationData.strPayeeType = "";

                bool bPayeeNameEmpty = (string.IsNullOrEmpty(validationData.strPayeeName));
				bool bAccountNameEmpty = (string.IsNullOrEmpty(validationData.strAccountName));
				// With neither payee nor account, no type lookups are done before handing off.
				if (bPayeeNameEmpty && bAccountNameEmpty)
				{
					return HandleEmptyPayeeAndEmptyAccount(validationData);
				}

				if (!bPayeeNameEmpty)
				{
					validationData.strPayeeType = OlbWorkflowModel.GetInstance().GetCurrentWorkflow().GetPayeeType(validationData.strPayeeName);
				}
				if (!bAccountNameEmpty)
				{
					validationData.strAccountType = OlbWorkflowModel.GetInstance().GetCurrentWorkflow().GetAccountType(validationData.strAccountName);
					// Split rows keep an empty special type, so the sales-tax, undeposited-funds
					// and retained-earnings checks never match them.
					if (!validationData.currentTransaction.AccountAssociationNumber.Equals(UIData.strSplit))
					{ 
						validationData.strAccountSpecialType = uiCtrl_OLBWorkflow.GetAccountSpecialType(validationData.strAccountName);
					}
				}

				// Together with the test at 831, these three branches cover every combination, so
				// each normal run returns from one of them.
				if (bPayeeNameEmpty && (!bAccountNameEmpty))
				{
					// return from here
					return HandleEmptyPayeeAndNotEmptyAccount(validationData);
				}
				else if ((!bPayeeNameEmpty) && bAccountNameEmpty)
				{
                    // return from here
					return HandleNotEmptyPayeeAndEmptyAccount(validationData);
				}
				else if ((!bPayeeNameEmpty) && (!bAccountNameEmpty))
				{
                    // return from here
					return HandleNotEmptyPayeeAndNotEmptyAccount(validationData);
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Warning(ex.ToString());
			}
			// Reached only after an exception was caught above, and then the row is treated as
			// valid.
			return bResult;
        }

		//a transaction with a non-zero deposit amount is a deposit
        private bool IsDeposit(ValidationData vData)
        {
            // Any non-zero amount, including a negative one, counts as a deposit.
            if (0 == vData.currentTransaction.Deposit)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private string GetAccountNameUncategorizedIncome()
        {
            // If the control returns an empty name, it is asked again on the next call.
            if (string.IsNullOrEmpty(m_strAccountNameUncategorizedIncome))
            {
                m_strAccountNameUncategorizedIncome = uiCtrl_OLBWorkflow.GetQBAccountNameForUncategorizedIncome();
            }
            return m_strAccountNameUncategorizedIncome;
        }

        private string GetAccountNameUncategorizedExpense()
        {
            // If the control returns an empty name, it is asked again on the next call.
            if (string.IsNullOrEmpty(m_strAccountNameUncategorizedExpense))
            {
				m_strAccountNameUncategorizedExpense = uiCtrl_OLBWorkflow.GetQBAccountNameForUncategorizedExpense();
            }
            return m_strAccountNameUncategorizedExpense;
        }

        private void UpdateAccountCell(
            int nRowIndex,
            string strPayeeName)
        {
        }

        private enumAccountTypeRule GetAccountTypeRule(string strType, string strSpecialType)
        {
            enumAccountTypeRule accountTypeRule = enumAccountTypeRule.kAcocuntTypeRuleAnyName;
            return accountTypeRule;
        }

        private void RecordRowValidationError(ValidationData validationData)
		{
        }

        private enum enumAccountTypeRule
        {
            kAccountTypeRuleVendorsOnly,
            kAccountTypeRuleCustomersOnly,
            kAcocuntTypeRuleAnyName,
            kAccountTypeRuleRetainingEarnings,
            kPayeeNameEmpty,
        }
	}
}
