/*
 * Holds one shared model behind a WPF transaction grid. It reads downloaded bank rows from the
 * data provider's view, turns them into OlbTransaction objects ordered unmatched, renamed, then
 * matched, and passes add, unmatch and delete actions on to the master controller. LoadModelData
 * must run first, because it stores the controller and data provider that most other methods
 * dereference. The view registers delegates for full refresh, partial refresh, error text,
 * progress and loading, and the model calls each one only when it is set. When an add fails
 * validation, the error text is kept in two maps keyed by transaction id, so it survives the list
 * rebuild that NotifyDataChange performs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;

using ManagedCommon.BusienssObjects;
using System.Windows;

namespace OLB_Workflow.WPF.Model
{
	using PelbeTec;
	using System.Windows.Forms;
	using PelbeTec.WPF.ViewModel;

	/// <summary>
	/// Callers reach this through GetInstance, which keeps the instance in a static field, so every
	/// caller shares the same transaction list, error maps and callbacks.
	/// </summary>
	public class OlbWorkflowModel : BusinessBase
	{
		/// <summary>
		/// LoadModelData reads the controller back through this field, so it expects to be called
		/// on the instance that GetInstance returns.
		/// </summary>
		private static OlbWorkflowModel m_instance;
		private bool _selectAllInModel;

		public bool WinformComboboxEditing;
		/// <summary>
		/// Set to true when winform combobox is visible but not enabled.
		/// Set to false when winform combobox is hidden.
		/// </summary>
		public bool WinformComboboxEnabled = true;
		/// <summary>
		/// Set to true if WPF combobox dropdown open otherwise false.
		/// </summary>
		public bool WPFComboBoxOpen;
		/// <summary>
		/// RefreshWPFComboList fills the payee list of this row; while it is null that refresh does
		/// nothing.
		/// </summary>
		public OlbTransaction CurrentFocusedTransaction;

		/// <summary>
		/// LoadTransactionList rebuilds this list. Rows marked for removal stay in it, and in every
		/// count taken from it, until UpdateTransactions removes them.
		/// </summary>
		public List<OlbTransaction> TransactionList = new List<OlbTransaction>();

		/// <summary>
		/// The five callbacks below stay null until the view registers them through the matching
		/// Set method. Every call site checks for null first, so an unregistered callback is
		/// skipped.
		/// </summary>
		private RefreshDataGridData m_refreshDataGridDataFn;
		private RefreshDataGridData m_PartialRefreshDataGridDataFn;
		private SetDataGridError m_setDataGridError;
		private SetProgressState m_setProgressState;
		private SetLoadingState m_setLoadingState;

		private UIMasterContorller m_MasterController;
		private UIDataProvider m_DataProvider;

		/// <summary>
		/// GetTransactionType overwrites this on each call. LoadTransactionList copies it into
		/// TransType for the same row before the next call.
		/// </summary>
		private TxnType m_txnType;

		private string _accountName;
		private string _accountType;

		/// <summary>
		/// InvokeRefreshDataGrid sets this. While it is true, NotifyDataChange leaves the grid's
		/// error text alone instead of clearing it. LoadTransactionList and NotifyDataChange reset
		/// it to false.
		/// </summary>
		public bool m_bWaitForRrefrsh;
		/// <summary>
		/// UpdateErrorMessage sets this when fewer rows were processed than selected. While it is
		/// true, LoadTransactionList puts the saved errors back onto the rebuilt rows. Only
		/// CleanErrorState clears it.
		/// </summary>
		private bool _bIsErrorState;

		public OlbTransaction SelectedRowItem; // Need to know for WPF combo box in edit mode

		/// <summary>
		/// These feed the error text. For example, 5 selected and 3 processed gives "3 of 5
		/// transactions were successfully added".
		/// </summary>
		private int _lastProcessedCount;
		private int _lastSelectedCount;

		/// <summary>
		/// Both maps are keyed by TransId and hold the error text of rows that failed validation
		/// during the last add.
		/// </summary>
		private Dictionary<string, string> _accountErrorMap = new Dictionary<string, string>();
		private Dictionary<string, string> _payeeErrorMap = new Dictionary<string, string>();

		/// <summary>
		/// WPF equivalent of Launch Page Two
		/// </summary>
		public void RefreshWPFComboList()
		{
			if (CurrentFocusedTransaction != null)
			{
				// Reads the shared instance rather than this one. It turns the payee view into a
				// table and exposes its rows through IListSource.GetList as the combo box source.
				DataView payeeDataView = GetInstance().GetQBPayeeSource();

				DataTable dataTable = PelbeTec.OLBUIUtility.CreateTable(payeeDataView);

				CurrentFocusedTransaction.PayeeSourceList = ((IListSource)dataTable).GetList();
			}
		}

		public bool SelectAllInModel
		{
			get
			{
				return _selectAllInModel;
			}
			set
			{
				// Raising the notification through BusinessBase lets bound WPF controls pick up
				// the new value.
				_selectAllInModel = value;
				NotifyPropertyChanged("SelectAllInModel");
			}
		}

		public UICtrl_OLBWorkflow GetCurrentWorkflow()
		{
			return m_MasterController.m_UICtrl_OLBWorkflow;
		}

		public string GetAccountName()
		{
			return _accountName;
		}

		public string GetAccountType()
		{
			return _accountType;
		}


		/// <summary>
		/// Stores only non-empty errors. The indexer overwrites any earlier entry for the same id,
		/// so the latest error wins. A null TransId makes the dictionary throw, and the empty catch
		/// leaves that row unrecorded.
		/// </summary>
		private void SaveErrorState(OlbTransaction transaction)
		{
			if (!String.IsNullOrEmpty(transaction.AccountError))
			{
				try
				{
					_accountErrorMap[transaction.TransId] = transaction.AccountError;
				}
				catch (System.Exception)
				{
				}
			}

			if (!String.IsNullOrEmpty(transaction.PayeeError))
			{
				try
				{
					_payeeErrorMap[transaction.TransId] = transaction.PayeeError;
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Each saved error is removed once read, so it is applied at most once. It is copied back
		/// only if the rebuilt row is still Unmatched; a row that became Matched simply loses its
		/// entry.
		/// </summary>
		private void LoadErrorState(OlbTransaction transaction)
		{
			if (_accountErrorMap.ContainsKey(transaction.TransId))
			{
				try
				{
					if (transaction.CurrentStatus == OlbTransaction.Status.Unmatched)
					{
						transaction.AccountError = _accountErrorMap[transaction.TransId];
					}
					_accountErrorMap.Remove(transaction.TransId);
				}
				catch (System.Exception)
				{
				}
			}

			if (_payeeErrorMap.ContainsKey(transaction.TransId))
			{
				try
				{
					if (transaction.CurrentStatus == OlbTransaction.Status.Unmatched)
					{
						transaction.PayeeError = _payeeErrorMap[transaction.TransId];
					}
					_payeeErrorMap.Remove(transaction.TransId);
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Clearing the flag together with the maps stops the next list rebuild from restoring any
		/// old error.
		/// </summary>
		private void CleanErrorState()
		{
			_accountErrorMap.Clear();
			_payeeErrorMap.Clear();
			_bIsErrorState = false;
		}

		/// <summary>
		/// Drops one row's saved account error, so a later rebuild does not bring it back. An
		/// unknown id is ignored.
		/// </summary>
		public void ResetAccountErrorState(string transId)
		{
			if (_accountErrorMap.ContainsKey(transId))
			{
				_accountErrorMap.Remove(transId);
			}
		}

		/// <summary>
		/// Drops one row's saved payee error in the same way as the account error. An unknown id is
		/// ignored.
		/// </summary>
		public void ResetPayeeErrorState(string transId)
		{
			if (_payeeErrorMap.ContainsKey(transId))
			{
				_payeeErrorMap.Remove(transId);
			}
		}

		public void ResetUnmatchedFlag(string transId)
		{
			// Takes the first row with this id. If there is none, neither the row nor the counters
			// change.
			OlbTransaction transaction = TransactionList.Where(item => item.TransId == transId).FirstOrDefault();
			if (transaction != null)
			{
				transaction.MarkedForRemoval = false;

				//Update Color bar count & progress bar if in error state 
				_lastProcessedCount--;
				// Taking one off both counts keeps the "n of m" text and the colour bar in step
				// with a row that is back in the list.
				InteractiveColorBarViewModel.CurrentInstance.TxnCntManAdded--;
			}
		}

		public int TotalUnmatchedCount
		{
			get
			{
				// The list is scanned on every read, and the result is not cached.
				return TransactionList.Where(x => x.CurrentStatus == OlbTransaction.Status.Unmatched).Count();
			}
		}

		public int TotalRulesAppliedCount
		{
			get
			{
				return TransactionList.Where(x => x.CurrentStatus == OlbTransaction.Status.Renamed).Count();
			}
		}

		public int TotalAutomatchedCount
		{
			get
			{
				return TransactionList.Where(x => x.CurrentStatus == OlbTransaction.Status.Matched).Count();
			}
		}

		/// <summary>
		/// Creates the instance on the first call and returns the same one afterwards.
		/// </summary>
		public static OlbWorkflowModel GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new OlbWorkflowModel();
			}
			return m_instance;
		}

		public DataView GetQBAccountsSource()
		{
			// The direct cast throws InvalidCastException if the binding's DataSource is not a
			// DataView. The three getters below behave the same way.
			return  (DataView)m_DataProvider.GetQBAccountsDataBinding().DataSource;
		}

		public DataView GetQBPayeeSource()
		{
			return (DataView)m_DataProvider.GetQBPayeesDataBinding().DataSource;
		}

		public DataView GetQBVendorSource()
		{
			return (DataView)m_DataProvider.GetQBVendorsDataBinding().DataSource;
		}

		public DataView GetQBClassesSource()
		{
			return (DataView)m_DataProvider.GetQBClassesSplitTableDataBinding().DataSource;
		}

		public bool IsUseClassTrackingPreferenceOn()
		{
			return GetCurrentWorkflow().UseClasses();
		}

		public string GetTransactionType(DataRow dataRow)
		{
			// Also stores the computed TxnType in m_txnType as a side effect.
			string strQBAccountType = m_MasterController.GetQBAccountType();
			m_txnType = m_DataProvider.GetTransactionType(dataRow, strQBAccountType);

			switch (m_txnType)
			{
				case TxnType.MICCPayment:
					return UIData.strTransactionTypeTransfer;
				// Both liability directions map to the journal text. LoadTransactionList treats
				// that text as a transfer when it looks up rule accounts.
				case TxnType.MILiability:
				case TxnType.MOLiability:
					return UIData.strTransactionTypeGENJRNL;
				case TxnType.MIDeposit:
					return UIData.strTransactionTypeDeposit;
				case TxnType.MOCCCharge:
					return UIData.strTransactionTypeCreditCard;
				case TxnType.MOPayment:
					return UIData.strTransactionTypeCheck;
				case TxnType.MOCCCredit:
					return UIData.strTransactionTypeCreditCardCredit;
				default:
					// Any TxnType not listed gives an empty string.
					return "";
			}
		}

		public string GetAccountAssociationText(string strPayeeName, ref string strAccountAssociationText)
		{
			return m_MasterController.GetAccountAssociationText(strPayeeName, ref strAccountAssociationText);
		}

		public bool LoadModelData(UIMasterContorller controller)
		{
			// Stores the controller, the account name and type, and the data provider before
			// checking anything. A false return still leaves them set.
			m_MasterController = controller;

			_accountName = controller.GetQBAccountName();
			_accountType = controller.GetQBAccountType();

			m_DataProvider = controller.GetDataProvider();


			DataView dataViewName = null;  //get QB Names
			// GetQBNames fills the view through the ref argument. A null view means the names
			// could not be read, and the non-printable-character message is shown.
			m_instance.m_MasterController.GetQBNames(ref dataViewName);
			if (dataViewName == null)
			{
				m_instance.m_MasterController.m_flagDisplaySpecialCharMessage = true;
				m_instance.m_MasterController.ShowMessageBoxNonPrintableCharacters();
				return false;
			}
			else
			{
				// The accounts are checked only after the names, and they fail the same way.
				if (m_instance.m_MasterController.GetQBAccounts() == null)
				{
					m_instance.m_MasterController.m_flagDisplaySpecialCharMessage = true;
					m_instance.m_MasterController.ShowMessageBoxNonPrintableCharacters();
					return false;
				}				
			}
			
			return true;
		}

		private void ClearList()
		{
			TransactionList.Clear();
			// Resets the unmatched, rule-applied and auto-matched counters but leaves the manually
			// added count alone.
			InteractiveColorBarViewModel.CurrentInstance.TxnCntUnmatched = 0;
			InteractiveColorBarViewModel.CurrentInstance.TxnCntRuleAppld = 0;
			InteractiveColorBarViewModel.CurrentInstance.TxnCntAutoMatchd = 0;
		}

		public void LoadTransactionList()
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Returns before anything is cleared when LoadModelData has not yet supplied a
			// provider.
			if (m_DataProvider == null) { return; }

			ClearList();

			IList<OlbTransaction> unmatchedItems = new List<OlbTransaction>();
			IList<OlbTransaction> renamedItems = new List<OlbTransaction>();
			IList<OlbTransaction> matchedItems = new List<OlbTransaction>();

			DataView dv = m_DataProvider.GetOLBDataBinding().DataSource as DataView;

			int detailedTransactionCount = 0;

			// Walks the underlying table's rows rather than the view, so any sort or filter on the
			// view does not affect the order or the set of rows.
			foreach (DataRow dr in dv.Table.Rows)
			{
				// A status text that matches none of the three constants leaves None, and the row
				// is skipped.
				OlbTransaction.Status dataStatus = OlbTransaction.Status.None;
				if (dr[UIData.strLHSDataColumnNameStatus].ToString().Equals(UIData.strStatusTypeMatched))
				{
					dataStatus = OlbTransaction.Status.Matched;
				}
				else if (dr[UIData.strLHSDataColumnNameStatus].ToString().Equals(UIData.strStatusTypeUnmatched))
				{
					dataStatus = OlbTransaction.Status.Unmatched;
				}
				else if (dr[UIData.strLHSDataColumnNameStatus].ToString().Equals(UIData.strStatusTypeRenamed))
				{
					dataStatus = OlbTransaction.Status.Renamed;
				}

				if (dataStatus != OlbTransaction.Status.None)
				{
					string strCurrentTransactionId = dr[UIData.GetDownloadedPayeeIDColumnName()].ToString();
					string payeeName = dr[UIData.GetDownloadedPayeeNameRenamedColumnName()].ToString();
					string strAccountAssociationName = dr[UIData.strMatchingAccountByRules].ToString();
					string strAccountAssocationNumber = UIData.strZero;

					string strTransactionType = GetTransactionType(dr);
					bool isTransfer = strTransactionType.Equals(UIData.strTransactionTypeGENJRNL);
					// An empty deposit column is read as money out.
					bool flagMoneyOut = String.IsNullOrEmpty(dr[UIData.strLHSDataColumnNameDeposit].ToString());

					// A rule account is looked up only for a row with a payee name and no rule
					// account yet, and only for money-out or journal rows.
					if (!string.IsNullOrEmpty(payeeName) && string.IsNullOrEmpty(strAccountAssociationName))
					{
						if (flagMoneyOut || isTransfer)
						{
							strAccountAssocationNumber = GetAccountAssociationText(payeeName, ref strAccountAssociationName);
							if (strAccountAssocationNumber.Equals(UIData.strSplit))
							{
								strAccountAssociationName = "";	// leave rule account name as empty that we will display as upc on Remote SYstem
							}
						}
					}

					string strMemo = dr[UIData.GetDownloadedMemoColumnName()].ToString();
					string strDownloadedPayee = dr[UIData.GetDownloadedPayeeNameColumnName()].ToString();

					// An empty downloaded payee falls back to the memo text.
					if (String.IsNullOrEmpty(strDownloadedPayee))
					{
						strDownloadedPayee = dr[UIData.GetDownloadedMemoColumnName()].ToString();
					}

					// Can't support the case where payeeName has the value "EMPTY" at this time. :-(
					if (strDownloadedPayee.ToUpper().Trim() == "EMPTY")
					{
						strDownloadedPayee = "";
					}

					string StrAddMultipleColumnNameRetainedEarningsAnswer = UIData.strNo;
					string StrAddMultipleColumnNameRowAutoSelected = UIData.strNo;
					string StrAddMultipleColumnNameRequiredAccountsAnswer = UIData.strNo;

					// Empty amount text stays 0. Other text is parsed by Convert.ToDecimal with
					// the current culture, and unparsable text throws out of this method.
					decimal amountPayment = 0;
					decimal amountDeposit = 0;

					string PaymentStr = dr[UIData.strLHSDataColumnNamePayment].ToString();
					string DepositStr = dr[UIData.strLHSDataColumnNameDeposit].ToString();

					if (!string.IsNullOrEmpty(PaymentStr))
					{
						amountPayment = System.Convert.ToDecimal(PaymentStr);
					}

					if (!string.IsNullOrEmpty(DepositStr))
					{
						amountDeposit = System.Convert.ToDecimal(DepositStr);
					}

					string strDateValue = dr[UIData.GetDownloadedPayeeDateColumnName()].ToString();
					bool isMoneyIn = m_DataProvider.IsMoneyIn(dr);

					// A matched row takes its payee, account and type from the register record
					// found by its id. A "-split-" account keeps that literal; any other account
					// uses its long name, HTML-decoded. If GetQBData returns false, the row's own
					// values stay.
					if (dataStatus == OlbTransaction.Status.Matched)
					{
						MatchedTxn matchedTxn = new MatchedTxn();
						if (GetCurrentWorkflow().GetQBData(strCurrentTransactionId, matchedTxn))
						{
							payeeName = System.Web.HttpUtility.HtmlDecode(matchedTxn.LongName);
							if (matchedTxn.Account.Equals("-split-"))
							{
								strAccountAssociationName = System.Web.HttpUtility.HtmlDecode(matchedTxn.Account);
							}
							else
							{
								strAccountAssociationName = System.Web.HttpUtility.HtmlDecode(matchedTxn.AccountLongName);
							}
							strTransactionType = matchedTxn.TransactionType;
						}
					}

					// WPF Add field for Advanced option
					string strTargClass = "";

					string strPayeeNumber = dr[UIData.GetDownloadedPayeeNumberColumnName()].ToString();

					IList<OlbTransaction> targetList = null;
					// Rows with status None were filtered out above, so this switch picks one of
					// the three lists for every row that reaches it.
					switch (dataStatus)
					{
						case OlbTransaction.Status.Unmatched:
							targetList = unmatchedItems;
							break;
						case OlbTransaction.Status.Renamed:
							targetList = renamedItems;
							break;
						case OlbTransaction.Status.Matched:
							targetList = matchedItems;
							break;
					}
					if (targetList != null)
					{
						// Date uses Convert.ToDateTime with the current culture and throws on text
						// it cannot parse.
						OlbTransaction item = new OlbTransaction
						{
							RowRef = dr,
							PayeeName = payeeName,
							Account = strAccountAssociationName,
							AccountAssociationNumber = strAccountAssocationNumber,
							AddMultipleColumnNameRequiredAccountsAnswer = StrAddMultipleColumnNameRequiredAccountsAnswer,
							AddMultipleColumnNameRetainedEarningsAnswer = StrAddMultipleColumnNameRetainedEarningsAnswer,
							AddMultipleColumnNameRowAutoSelected = StrAddMultipleColumnNameRowAutoSelected,
							DownloadedName = strDownloadedPayee,
							Memo = strMemo,
							TransactionType = strTransactionType,
							Payment = amountPayment,
							Deposit = amountDeposit,
							CurrentStatus = dataStatus,
							TransId = strCurrentTransactionId,
							Date = Convert.ToDateTime(strDateValue),
							IsMoneyIn = isMoneyIn,
							TransType = m_txnType,
							TargClass = strTargClass,
							PayeeNumber = strPayeeNumber
						};

						targetList.Add(item);

                        // During an error state, the saved errors are copied onto the new row and
                        // the error text is pushed to the grid again.
                        if (_bIsErrorState)
                        {
                            LoadErrorState(item);
                            UpdateErrorMessage();
                        }

						detailedTransactionCount++;
					}
				}
			}

			// The final order depends only on status. For example, table rows matched, unmatched,
			// renamed become unmatched, renamed, matched.
			TransactionList.AddRange(unmatchedItems);
			TransactionList.AddRange(renamedItems);
			TransactionList.AddRange(matchedItems);

			m_bWaitForRrefrsh = false;

			// Logs the total count, the renamed count and the matched count.
			SolreTecLogger.LogWorkflowAction(LoggerAction.LogTransactionList,
				"Total, Renamed, Auto-Matched", TransactionList.Count(), renamedItems.Count(), matchedItems.Count());

			Cursor.Current = currentCursor;
		}

		public void LaunchWorkflow(OlbTransaction transaction, int initOption)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// The front panel is set from the row's id, data row and option before it is updated
			// with the transaction.
			m_MasterController.SetCurrentFrontPanel(transaction.TransId, 
				transaction.RowRef, initOption);
			m_MasterController.UpdateFrontPanel(transaction, true);

			SolreTecLogger.LogWorkflowAction(LoggerAction.LogWorkflow,
				"IsMoneyIn, Type, Option", transaction.IsMoneyIn ? 1 : 0, (int)transaction.TransType, initOption);

			Cursor.Current = currentCursor;
		}

		public void LaunchAddWorkflow(IEnumerable<OlbTransaction> selectedTransactions)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			if (m_setDataGridError != null)
			{
				m_setDataGridError("");
			}

			// The previous batch's errors and counts are cleared before the selection is checked,
			// so even an empty selection wipes the old error state.
			CleanErrorState();

			_lastProcessedCount = 0;
			_lastSelectedCount = 0;

			if (selectedTransactions == null || selectedTransactions.Count() == 0)
			{
				string warning = "Please select a transaction to add!";
				ManagedCommon.Model.CustomMessageBox.Show(warning, "Select A Transaction", MessageBoxButton.OK);
				return;
			}

			IList<OlbTransaction> added = new List<OlbTransaction>();
			Validator validator = new Validator();
			validator.uiCtrl_OLBWorkflow = GetCurrentWorkflow();

			// Count() enumerates the sequence. When ProcessPendingTransactions passes a lazy
			// Where, each Count and the foreach re-run that filter over TransactionList.
			_lastSelectedCount = selectedTransactions.Count();
			validator.transactionCount = _lastSelectedCount;

			foreach (OlbTransaction item in selectedTransactions)
			{
				// Matched rows skip validation and are always added to the batch.
				if (item.CurrentStatus == OlbTransaction.Status.Matched) // Skip check of row if matched
				{
					added.Add(item);
				}
				else if (validator.ValidateRow(item))
				{
					added.Add(item);
				}
				else
				{
					// A row that fails validation keeps its error text in the maps, so a later
					// rebuild can show it again.
					SaveErrorState(item);
				}
			}

			int processTransactionsCount = 0;
			if (added.Count() > 0)
			{
				try
				{
					// The controller reports how many rows it processed. If it throws before
					// returning, the processed count stays 0.
					processTransactionsCount = m_MasterController.ProcessAddMultipleTransactions(added);
					if (processTransactionsCount > 0)
					{
						// Only a positive result updates the colour bar count, the progress count
						// and the grid.
						InteractiveColorBarViewModel.CurrentInstance.TxnCntManAdded += processTransactionsCount;

						//For progress bar
						_lastProcessedCount = processTransactionsCount;
						InvokePartialRefreshDataGrid();
					}
				}
				catch (System.Exception ex)
				{
					ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in LaunchAddWorkflow " + ex.ToString());
				}

				m_MasterController.DoResetOneTimeMessage();
			}
			else
			{
				// No row passed validation, so any errors saved in the loop are dropped again.
				CleanErrorState();
			}

			// For example, 4 selected and 2 processed shows "2 of 4…" and sets the error state.
			// Equal counts send an empty text, which clears the grid's error.
			UpdateErrorMessage();

			SolreTecLogger.LogWorkflowAction(LoggerAction.LogAddAction,
				"Selected, Processed, Successful",
				selectedTransactions.Count(), added.Count(), processTransactionsCount);

			Cursor.Current = currentCursor;
		}

        private void UpdateErrorMessage()
        {
            string errorMessage = "";
            // This only ever sets the flag. CleanErrorState is what clears it.
            if (_lastSelectedCount > _lastProcessedCount)
            {
                errorMessage = GetErrorText(_lastProcessedCount, _lastSelectedCount);
                _bIsErrorState = true;
            }

            if (m_setDataGridError != null)
            {
                m_setDataGridError(errorMessage);
            }
        }

		private string GetErrorText(int processTransactionsCount, int selectedTransactionsCount)
		{
			string errorMessage =
				string.Format("{0} of {1} transactions were successfully added. Transactions that are missing information could not be added. Add the needed information and try again.",
				processTransactionsCount, selectedTransactionsCount);

			return errorMessage;
		}

		public void LaunchUnmatchWorkflow(IEnumerable<OlbTransaction> selectedTransactions)
		{
			// Unmatches the rows one at a time. A failure on one row is logged and the loop moves
			// on to the next.
			foreach (OlbTransaction transaction in selectedTransactions)
			{
				try
				{
					m_MasterController.UnMatch(transaction.TransId);
				}
				catch (System.Exception ex)
				{
					ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in LaunchUnmatchWorkflow " + ex.ToString());
				}
			}

			SolreTecLogger.LogWorkflowAction(LoggerAction.LogUnmatchAction,
				"Count", selectedTransactions.Count(), 0, 0);
		}

		public void LaunchDeleteWorkflow(List<OlbTransaction> selectedTransactions)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// The wait cursor set above is left in place on this early return and on the No return
			// below.
			if (selectedTransactions == null || selectedTransactions.Count() == 0)
			{
				string warning = "Please select a transaction to delete!";
				ManagedCommon.Model.CustomMessageBox.Show(warning, "Select A Transaction", MessageBoxButton.OK);
				return;
			}

			string confirmation = "Are you sure you want to delete this transaction?";
			MessageBoxResult result 
				= ManagedCommon.Model.CustomMessageBox.Show(confirmation, "Confirm Delete", MessageBoxButton.YesNo);
			if (result == MessageBoxResult.No) {
				return;
			}

			OLBIDsXMLTags olbXMLTags = new OLBIDsXMLTags();
			string sendToQBString = string.Empty;
			// Builds one request holding the header, then one data element with an ID element per
			// selected row, then the footer. The newlines and spaces only set the layout.
			sendToQBString = olbXMLTags.GetHeaderTag();

			// Construct array of transaction IDs
			foreach (OlbTransaction transaction in selectedTransactions)
			{
				sendToQBString += "\n   ";
				sendToQBString += olbXMLTags.GetBeginOLBDataTag();
				sendToQBString += "\n      ";
				sendToQBString += olbXMLTags.GetBeginIDTag();
				sendToQBString += transaction.TransId;
				sendToQBString += olbXMLTags.GetEndIDTag();
				sendToQBString += "\n   ";
				sendToQBString += olbXMLTags.GetEndOLBDataTag();
			}

			sendToQBString += "\n";
			sendToQBString += olbXMLTags.GetFooterTag();

			try
			{
				if (GetCurrentWorkflow().DeleteQBTransactions(sendToQBString))
				{
					// Rows are marked only when the delete call returns true. They stay in
					// TransactionList until UpdateTransactions runs.
					selectedTransactions.ForEach(x => x.MarkedForRemoval = true);
				}
			}
			catch (System.Exception ex)
			{
				ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in LaunchDeleteWorkflow " + ex.ToString());
			}

			SolreTecLogger.LogWorkflowAction(LoggerAction.LogDeleteAction,
				"Count", selectedTransactions.Count(), 0, 0);

			Cursor.Current = currentCursor;
		}

		public void LaunchRowActionAdd(OlbTransaction transaction)
		{
			// Each of the three row actions wraps one transaction in a list and reuses the
			// matching batch workflow.
			IList<OlbTransaction> toBeAddedList = new List<OlbTransaction>();
			toBeAddedList.Add(transaction);

			LaunchAddWorkflow(toBeAddedList);
		}

		public void LaunchRowActionDelete(OlbTransaction transaction)
		{
			List<OlbTransaction> toBeDeleteList = new List<OlbTransaction>();
			toBeDeleteList.Add(transaction);

			LaunchDeleteWorkflow(toBeDeleteList);
		}

		public void LaunchRowActionUnmatch(OlbTransaction transaction)
		{
			IList<OlbTransaction> toBeUnmatchedList = new List<OlbTransaction>();
			toBeUnmatchedList.Add(transaction);

			LaunchUnmatchWorkflow(toBeUnmatchedList);
		}

		public void InvokeRefreshDataGrid()
		{
			// The flag is set before the forced refresh, so that a NotifyDataChange running while
			// it is set keeps the current error text.
			m_bWaitForRrefrsh = true;
			m_MasterController.DoForceDataGridRefresh("Yes");
		}

		public void InvokePartialRefreshDataGrid()
		{
			if (null != m_PartialRefreshDataGridDataFn)
			{
				m_PartialRefreshDataGridDataFn();
			}
		}

		public void UpdateTransactions()
		{
			// Removes the rows that delete, add-to-list or ResetUnmatchedFlag have left marked.
			TransactionList.RemoveAll(x => x.MarkedForRemoval);
		}

		public void DoCloseQBFormTransactionList()
		{
			try
			{
				// The list and errors are cleared only when the user answers Yes. On No, or when
				// there is no message, DoFinishLaterForWPF has already asked the controller to
				// close the list.
				if (DoFinishLaterForWPF())
				{
					ClearList();
					CleanErrorState();
				}
			}
			catch (System.Exception ex)
			{
				ManagedCommon.Utils.Tracing.TraceMessage.Warning("Error in DoCloseQBFormTransactionList " + ex.ToString());
			}
		}

		public void ProcessPendingTransactions()
		{
			// Pending rows are all matched rows plus renamed rows that already have an account.
			// Unmatched rows are left out.
			IEnumerable<OlbTransaction> pendingTransactions =
				TransactionList.Where(
				item =>
					item.CurrentStatus == OlbTransaction.Status.Matched ||
					(item.CurrentStatus == OlbTransaction.Status.Renamed && !string.IsNullOrEmpty(item.Account)));

			LaunchAddWorkflow(pendingTransactions);

			// The controller closes the list after the add, whatever the add did.
			m_MasterController.DoCloseQBFormTransactionList();
		}

		public string GetMessageToDisplayForFinishLater()
		{
			int countMatched = TransactionList.Where(x => x.CurrentStatus == OlbTransaction.Status.Matched).Count();
			// Any row with an empty account counts as unmatched, whatever its status, so a matched
			// row without an account is counted twice.
			int countUnmatched = TransactionList.Where(x => (x.CurrentStatus == OlbTransaction.Status.Unmatched || string.IsNullOrEmpty(x.Account))).Count();
			int countRenamed = TransactionList.Where(x => (x.CurrentStatus == OlbTransaction.Status.Renamed) && !string.IsNullOrEmpty(x.Account)).Count();

			string finishLaterText = "Do you want FenriVex to confirm all matched and save all renamed transactions to your register? \n Any unmatched transactions will be left in the workflow to process later.";

			// For example, two matched rows with accounts and nothing else get the confirm-only
			// text. An empty list, or a list of only unmatched rows, gets an empty string, and the
			// caller then closes without asking.
			if (countMatched > 0 && countUnmatched + countRenamed == 0)
			{
				finishLaterText = "Do you want FenriVex to confirm all matched transactions to your register?";
				return finishLaterText;
			}
			else if (countRenamed > 0 && countUnmatched + countMatched == 0)
			{
				finishLaterText = "Do you want FenriVex to save all renamed transactions to your register?";
				return finishLaterText;
			}
			else if (countUnmatched > 0 && countRenamed + countMatched == 0)
			{
				finishLaterText = "";
				return finishLaterText;
			}
			else if (countUnmatched > 0 && countUnmatched > 0 && countRenamed == 0)
			{
				finishLaterText = "Do you want FenriVex to confirm all matched transactions to your register? \n Any unmatched transactions will be left in the workflow to process later.";
				return finishLaterText;
			}
			else if (countRenamed > 0 && countUnmatched > 0 && countMatched == 0)
			{
				finishLaterText = "Do you want FenriVex to save all renamed transactions to your register? \n Any unmatched transactions will be left in the workflow to process later.";
				return finishLaterText;
			}
			else if (countRenamed + countMatched + countUnmatched == 0)
			{
				finishLaterText = "";
				return finishLaterText;
			}
			
			return finishLaterText;
		}

		public bool DoFinishLaterForWPF()
		{
			bool bMoveOnToNextPage = false;

			string messageToDisplay = GetMessageToDisplayForFinishLater();
			// An empty message closes the list through the controller without a prompt and returns
			// false.
			if (string.IsNullOrEmpty(messageToDisplay))
			{
				m_MasterController.DoCloseQBFormTransactionList();
				return bMoveOnToNextPage;
			}

			MessageBoxResult result = ManagedCommon.Model.CustomMessageBox.Show(messageToDisplay, Resource.StrTitleSaveAndClose, System.Windows.MessageBoxButton.YesNo);
			// Only Yes returns true. No closes through the controller and returns false.
			switch (result)
			{
				case MessageBoxResult.Yes:
					{
						bMoveOnToNextPage = true;
					}
					break;

				case MessageBoxResult.No:
					{
						m_MasterController.DoCloseQBFormTransactionList();
						bMoveOnToNextPage = false;
					}
					break;
			}

			return bMoveOnToNextPage;
		}

		public void OpenRegistersCommand()
		{
			m_MasterController.OpenRegistersCommand();
		}

		public void NotifyDataChange()
		{
			// A refresh started by InvokeRefreshDataGrid keeps the error text. Any other change
			// clears it before the list is rebuilt.
			if (!m_bWaitForRrefrsh)
			{
				if (m_setDataGridError != null)
				{
					m_setDataGridError("");	// reset error
				}
			}
			LoadTransactionList();
			if (m_refreshDataGridDataFn != null )
			{
				m_refreshDataGridDataFn();
			}
			// The flag is reset here too, in case the rebuild returned early without clearing it.
			m_bWaitForRrefrsh = false;
		}

		public void SetGridRefreshCallback(RefreshDataGridData callbackFn)
		{
			// Each Set method keeps one delegate, and a later call replaces the earlier one.
			m_refreshDataGridDataFn = callbackFn;
		}

		public void SetGridPartialRefreshCallback(RefreshDataGridData callbackFn)
		{
			m_PartialRefreshDataGridDataFn = callbackFn;
		}

		public void SetErrorCallback(SetDataGridError callbackFn)
		{
			m_setDataGridError = callbackFn;
		}

		public void SetProgressCallback(SetProgressState callbackFn)
		{
			m_setProgressState = callbackFn;
		}

		public void SetProgress(bool value)
		{
			if (m_setProgressState != null)
			{
				m_setProgressState(value);
			}
		}

		public void SetLoadingCallback(SetLoadingState callbackFn)
		{
			m_setLoadingState = callbackFn;
		}

		public void SetLoading(bool value)
		{
			if (m_setLoadingState != null)
			{
				m_setLoadingState(value);
			}
		}

		/// <summary>
		/// Signatures the view implements for the grid, error, progress and loading callbacks.
		/// </summary>
		public delegate void RefreshDataGridData();
		public delegate void SetDataGridError(string ErrorText);
		public delegate void SetProgressState(bool value);
		public delegate void SetLoadingState(bool value);

		public bool AddToFenrivexRHS(OlbTransaction transaction)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// A null transaction returns false before the errors are cleared.
			if (transaction == null)
			{
				return false;
			}

			if (m_setDataGridError != null)
			{
				m_setDataGridError("");
			}

			CleanErrorState();

			if (m_MasterController != null)
			{
				try
				{
					// The controller accepts whatever its current panel holds. The argument is
					// used only to mark the row for removal once that succeeds.
					if (m_MasterController.HandleAcceptOrAddForWPF())
					{
						SolreTecLogger.LogWorkflowAction(LoggerAction.LogWorkflowAction,
							"Add", 0, 0, 0);

						//update color bar
						InteractiveColorBarViewModel.CurrentInstance.TxnCntManAdded = InteractiveColorBarViewModel.CurrentInstance.TxnCntManAdded + 1;

						transaction.MarkedForRemoval = true;
						InvokePartialRefreshDataGrid();

						return true;
					}
				}
				catch (System.Exception ex)
				{
					ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in AddToFenrivexRHS " + ex.ToString());
				}
			}

			Cursor.Current = currentCursor;
			return false;
		}

		public void DoUnmatchFenrivexRHS(OlbTransaction transaction)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			if (transaction == null)
			{
				return;
			}

			if (m_MasterController != null)
			{
				try 
				{
					// Unmatches the id of the workflow's selected left-hand item rather than the
					// argument's TransId. The argument is only checked for null.
					m_MasterController.UnMatch(GetCurrentWorkflow().GetLHSSelectedItemID());
					SolreTecLogger.LogWorkflowAction(LoggerAction.LogWorkflowAction,
						"UnMatch", 0, 0, 0);
				}
				catch (System.Exception ex)
				{
					ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in DoUnmatchFenrivexRHS " + ex.ToString());
				}
			}

			Cursor.Current = currentCursor;
		}

		public void DoUnloadQBFormTransactionList()
		{
			try
			{
				// The controller unloads first. If it throws, the list and errors are kept and
				// only a warning is logged.
				m_MasterController.DoUnloadQBFormTransactionList();
				ClearList();
				CleanErrorState();
			}
			catch (System.Exception ex)
			{
				ManagedCommon.Utils.Tracing.TraceMessage.Warning("Error in DoUnloadQBFormTransactionList " + ex.ToString());
			}
		}

		public void HandleHelp()
		{
			// This and GetBankID below pass straight through to the master controller.
			m_MasterController.HandleWPFHelp();
		}

		public string GetBankID()
		{
			return m_MasterController.GetBankID();
		}
	}
}
