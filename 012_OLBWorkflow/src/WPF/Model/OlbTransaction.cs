/*
 * Backs one downloaded bank transaction row in a WPF grid: each property raises change
 * notification through NotifyPropertyChanged, and the row also pushes focus, selection and error
 * state into the OlbWorkflowModel singleton. The action combo is rebuilt from CurrentStatus and
 * TransType on every read of ActionItems. Choosing an item in SelectedComboItem sends the row to
 * the current view or to the model. GetActionItems also sets _matchTransactionId, which the setter
 * later reads when the match action is chosen, so the list must be built before a selection
 * arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ManagedCommon.Utils.Tracing;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PelbeTec;
using ManagedCommon.Commands;
using System.Data;
using OLB_Workflow.WPF.View;
using ManagedCommon.BusienssObjects;

namespace OLB_Workflow.WPF.Model
{
	public class OlbTransaction : BusinessBase
	{
		/// <summary>
		/// The setter routes actions by comparing against these strings, so changing any text
		/// changes both what the combo shows and which action runs.
		/// </summary>
		public static string _selectActionString = "Select";
		public static string _quickAddActionString = "Quick Add";
		public static string _approveActionString = "Approve";
		public static string _viewDetailsActionString = "View Details";
		public static string _notAMatchActionString = "Not a match";
		public static string _deleteActionString = "Ignore";
        public static string _matchTransactionString = "Match to Existing Transaction";

        /// <summary>
        /// Only Matched gets the short action list. None, Unmatched and Renamed all get the full
        /// list, and None has an empty abbreviation.
        /// </summary>
        public enum Status
		{
			None,
			[Description("Auto Matched")]
			Matched,
			[Description("Need Your Review")]
			Unmatched,
			[Description("Changed by Rules")]
			Renamed
		}

		public DataRow RowRef;

		DataRowView _payeeNameItem;
		/// <summary>
		/// Acts only when the item changes: it marks this row as focused and copies the row's first
		/// column into PayeeName, which notifies on its own. Setting null clears the item but
		/// leaves PayeeName as it was.
		/// </summary>
		public DataRowView PayeeNameItem
		{
			get
			{
				return _payeeNameItem;
			}
			set
			{
				if (value != _payeeNameItem)
				{
					OlbWorkflowModel.GetInstance().CurrentFocusedTransaction = this;
					_payeeNameItem = value;
					if (_payeeNameItem != null)
						PayeeName = _payeeNameItem.Row.ItemArray[0] as string;
					NotifyPropertyChanged(new string[] { "PayeeNameItem" });
				}
			}
		}

		IList _payeeSourceList;
		/// <summary>
		/// Built lazily: the first read turns the model's payee source into a table and caches its
		/// IListSource list. Later reads return that cache, and setting null makes the next read
		/// rebuild it.
		/// </summary>
		public IList PayeeSourceList
		{
			get
			{
				if (_payeeSourceList != null)
					return _payeeSourceList;

				var item = OlbWorkflowModel.GetInstance().GetQBPayeeSource();
				var tab = OLBUIUtility.CreateTable(item);
				_payeeSourceList = ((IListSource)tab).GetList();

				return _payeeSourceList;
			}
			set
			{
				if (_payeeSourceList != value)
				{
					_payeeSourceList = value;
					NotifyPropertyChanged(new string[] { "PayeeSourceList" });
				}
			}
		}

        /// <summary>
        /// The help command just hands off to the model's HandleHelp.
        /// </summary>
        public OlbTransaction()
        {
            _helpCommand = new DelegateCommand<object>(this.OnHelpCommandExecuted);
        }

        void OnHelpCommandExecuted(object parameter)
        {
            OlbWorkflowModel.GetInstance().HandleHelp();
        }


        public ICommand HelpCommand
		{
			get { return _helpCommand; }
		}
		/// <summary>
		/// Returns a new list on each call, and Select always comes first in both branches. For
		/// example, MOPayment yields Select, Quick Add, the PayBill and RecordExpense descriptions,
		/// Match to Existing Transaction and Ignore. Types with no case here get only the four
		/// shared entries.
		/// </summary>
		CollectionView GetActionItems()
		{
			IList<string> lst = new List<string>();

			if (_currentStatus == Status.Matched)
			{
				lst.Add(_selectActionString);
				lst.Add(_approveActionString);
				lst.Add(_viewDetailsActionString);
				lst.Add(_notAMatchActionString);
				lst.Add(_deleteActionString);
			}
			else
			{
				// Defaults the id used by the match action to 2, and the cases that add two
				// entries raise it to 3. Matched rows skip this line, so they keep whatever value
				// was set before.
				_matchTransactionId = 2;
				lst.Add(_selectActionString);
				lst.Add(_quickAddActionString);
				switch (_transType)
				{
					case TxnType.MIDeposit:
					case TxnType.MITranfser:
					case TxnType.MICCPayment:
						lst.Add(RowAction.UndepositedFunds.GetDescription());
						break;
					case TxnType.MOPayment:
					case TxnType.MOTransfer:
					case TxnType.MOBillPayment:
						lst.Add(RowAction.PayBill.GetDescription());
						lst.Add(RowAction.RecordExpense.GetDescription());
						_matchTransactionId = 3;
						break;
					case TxnType.MOCCCredit:
						lst.Add(RowAction.RecordCCCredit.GetDescription());
						lst.Add(RowAction.RecordCCPayment.GetDescription());
						_matchTransactionId = 3;
						break;
					case TxnType.MOCCCharge:
						lst.Add(RowAction.RecordCCCharge.GetDescription());
						break;
					case TxnType.MILiability:
						lst.Add(RowAction.RecordLiabilityPayment.GetDescription());
						break;
					case TxnType.MOLiability:
						lst.Add(RowAction.RecordLiabilityCharge.GetDescription());
						break;
				}
                lst.Add(_matchTransactionString);
                lst.Add(_deleteActionString);
            }
			// A new CollectionView starts with its first item current, so CurrentItem here is
			// always Select.
			return new CollectionView(lst);
		}

		/// <summary>
		/// Every read builds a fresh view, so notifying ActionItems resets the combo to Select.
		/// </summary>
		public CollectionView ActionItems { get { return GetActionItems(); } }

		/// <summary>
		/// Types with no case return an empty label, and MOCCCredit is labelled Payment even though
		/// its amount comes from Deposit.
		/// </summary>
		public string GetTransactionLable
		{
			get
			{
				string title = string.Empty;
				switch (_transType)
				{
					case TxnType.MIDeposit:
					case TxnType.MITranfser:
					case TxnType.MICCPayment:
						title = "Deposit"; break;
					case TxnType.MOPayment:
					case TxnType.MOTransfer:
					case TxnType.MOBillPayment:
						title = "Payment"; break;
					case TxnType.MILiability:
						title = "Decrease"; break;
					case TxnType.MOLiability:
						title = "Increase"; break;
					case TxnType.MOCCCharge:
						title = "Charge"; break;
					case TxnType.MOCCCredit:
						title = "Payment"; break;
				}
				return title;
			}
		}

		/// <summary>
		/// MILiability and MOCCCredit read Deposit together with the money-in types, while every
		/// other listed type reads Payment. ToString uses the current culture, and unlisted types
		/// give an empty string.
		/// </summary>
		public string GetTransactionValue
		{
			get
			{
				string title = string.Empty;
				switch (_transType)
				{
					case TxnType.MIDeposit:
					case TxnType.MITranfser:
					case TxnType.MICCPayment:
						title = _deposit.ToString(); break;
					case TxnType.MOPayment:
					case TxnType.MOTransfer:
					case TxnType.MOBillPayment:
						title = _payment.ToString(); break;
					case TxnType.MILiability:
						title = _deposit.ToString(); break;
					case TxnType.MOLiability:
						title = _payment.ToString(); break;
					case TxnType.MOCCCredit:
						title = _deposit.ToString(); break;
					case TxnType.MOCCCharge:
						title = _payment.ToString(); break;
				}
				return title;
			}
		}
		string _selectedComboItem;

		public string SelectedComboItem
		{
			get
			{
				// ActionItems is always a fresh view, so this returns Select no matter what was
				// chosen before.
				_selectedComboItem = ActionItems.CurrentItem as string;
				return _selectedComboItem;
			}
			set
			{
				// A one-shot suppression: the flag is cleared and the value dropped, so even
				// UserAction is not recorded.
				if (DoNotInvokeSelectedEvent)
				{
					DoNotInvokeSelectedEvent = false;
					return;
				}

				// Guards against re-entry: the ActionItems notification below can make the binding
				// write the selection again while this setter is still running.
				if (IsInSelectingComboItem)
					return;

				IsInSelectingComboItem = true;

				SolreTecLogger.LogWorkflowAction(LoggerAction.LogRowAction, "value");
				// Recorded for every value that gets this far, including Select, which has no
				// other effect.
				UserAction = value;
				if (value == _selectActionString)
				{
				}
				else if (value == _quickAddActionString || value == _approveActionString)
				{
					// Quick Add and Approve take the same path, which prefers the open view and
					// falls back to the model.
					if (OlbWorkflowView.CurrentView != null)
						OlbWorkflowView.CurrentView.LaunchRowActionAdd(this);
					else
						OlbWorkflowModel.GetInstance().LaunchRowActionAdd(this);
				}
				else if (value == _deleteActionString)
				{
					OlbWorkflowModel.GetInstance().LaunchRowActionDelete(this);
				}
				else if (value == _notAMatchActionString)
				{
					OlbWorkflowModel.GetInstance().LaunchRowActionUnmatch(this);
				}
				else if (value == _viewDetailsActionString)
				{
					// View Details always uses id 0. The match action instead uses the id left by
					// the last GetActionItems call.
					OlbWorkflowModel.GetInstance().LaunchWorkflow(this, 0);
				}
				else if (value == _matchTransactionString)
				{
					OlbWorkflowModel.GetInstance().LaunchWorkflow(this, _matchTransactionId);
				}
				else
				{
					try
					{
						// Any other string is looked up as a RowAction description and its
						// matching id is launched. A failed lookup or launch is logged with its
						// stack trace and then swallowed.
						var val = value.GetValueFromDescription<RowAction>();
						OlbWorkflowModel.GetInstance().LaunchWorkflow(this, val.GetMatchingId());
					}
					catch (Exception e)
					{
						TraceMessage.Error("Error launching RH Workflow : " + e.StackTrace);
					}
				}

				// Rebuilds the list so the combo returns to Select once the action has been sent.
				NotifyPropertyChanged(new string[] { "ActionItems" });

				IsInSelectingComboItem = false;
			}
		}
		/// <summary>
		/// None, or any unlisted status, gives an empty string.
		/// </summary>
		public string StatusAbbreviation
		{
			get
			{
				string val = string.Empty;
				switch (_currentStatus)
				{
					case Status.Matched: val = "Auto"; break;
					case Status.Unmatched: val = "Rev"; break;
					case Status.Renamed: val = "Cha"; break;
				}

				return val;
			}
		}
		string _userAction;
		/// <summary>
		/// Notifies on every set, even when the value is the same.
		/// </summary>
		public string UserAction
		{
			get
			{
				return _userAction;
			}
			set
			{
				_userAction = value;
				NotifyPropertyChanged(new string[] { "UserAction" });
			}
		}
		int _rowId;
		public int RowId
		{
			get
			{
				return _rowId;
			}
			set
			{
				_rowId = value;
				NotifyPropertyChanged(new string[] { "RowId" });
			}
		}
		bool _isSelected;
		/// <summary>
		/// Each set also writes the same value to the model's SelectAllInModel, so checking one row
		/// updates that shared flag.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
				NotifyPropertyChanged(new string[] { "IsSelected" });
				OlbWorkflowModel.GetInstance().SelectAllInModel = value;
			}
		}
		string _payeeName;
		public string PayeeName
		{
			get
			{
				return _payeeName;
			}
			set
			{
				// Runs on every set, including the one made through PayeeNameItem, and marks this
				// row as the focused transaction.
				OlbWorkflowModel.GetInstance().CurrentFocusedTransaction = this;
				_payeeName = value;
				NotifyPropertyChanged(new string[] { "PayeeName" });
			}
		}
		string _account;
		public string Account
		{
			get
			{
				return _account;
			}
			// Ties the checkbox to the account: a non-empty account checks the row and a null or
			// empty one unchecks it, and that change flows on to SelectAllInModel.
			set
			{
				_account = value;
				NotifyPropertyChanged(new string[] { "Account" });
				if (!string.IsNullOrEmpty(_account))
					IsSelected = true;
				else
					IsSelected = false;
			}
		}
		string _originalAccount;
		public string OriginalAccount
		{
			get
			{
				return _originalAccount;
			}
			set
			{
				_originalAccount = value;
				NotifyPropertyChanged(new string[] { "OriginalAccount" });
			}
		}

		string _accountAssociationNumber;
		public string AccountAssociationNumber
		{
			get
			{
				return _accountAssociationNumber;
			}
			set
			{
				_accountAssociationNumber = value;
				NotifyPropertyChanged(new string[] { "AccountAssociationNumber" });
			}
		}
		string _transactionType;
		public string TransactionType
		{
			get
			{
				return _transactionType;
			}
			set
			{
				_transactionType = value;
				NotifyPropertyChanged(new string[] { "TransactionType" });
			}
		}

		string _memo;
		public string Memo
		{
			get
			{
				return _memo;
			}
			set
			{
				_memo = value;
				NotifyPropertyChanged(new string[] { "Memo" });
			}
		}
		string _downloadedName;
		public string DownloadedName
		{
			get
			{
				return _downloadedName;
			}
			set
			{
				_downloadedName = value;
				NotifyPropertyChanged(new string[] { "DownloadedName" });
			}
		}

		string _addMultipleColumnNameRetainedEarningsAnswer;
		public string AddMultipleColumnNameRetainedEarningsAnswer
		{
			get
			{
				return _addMultipleColumnNameRetainedEarningsAnswer;
			}
			set
			{
				_addMultipleColumnNameRetainedEarningsAnswer = value;
				NotifyPropertyChanged(new string[] { "AddMultipleColumnNameRetainedEarningsAnswer" });
			}
		}

		string _addMultipleColumnNameRowAutoSelected;
		public string AddMultipleColumnNameRowAutoSelected
		{
			get
			{
				return _addMultipleColumnNameRowAutoSelected;
			}
			set
			{
				_addMultipleColumnNameRowAutoSelected = value;
				NotifyPropertyChanged(new string[] { "AddMultipleColumnNameRowAutoSelected" });
			}
		}


		string _addMultipleColumnNameRequiredAccountsAnswer;
		public string AddMultipleColumnNameRequiredAccountsAnswer
		{
			get
			{
				return _addMultipleColumnNameRequiredAccountsAnswer;
			}
			set
			{
				_addMultipleColumnNameRequiredAccountsAnswer = value;
				NotifyPropertyChanged(new string[] { "AddMultipleColumnNameRequiredAccountsAnswer" });
			}
		}


		decimal _payment;
		public decimal Payment
		{
			get
			{
				return _payment;
			}
			set
			{
				_payment = value;
				NotifyPropertyChanged(new string[] { "Payment" });
			}
		}

		decimal _deposit;
		public decimal Deposit
		{
			get
			{
				return _deposit;
			}
			set
			{
				_deposit = value;
				NotifyPropertyChanged(new string[] { "Deposit" });
			}
		}

		Status _currentStatus;
		/// <summary>
		/// Only CurrentStatus is notified, so views bound to ActionItems or StatusAbbreviation
		/// don't refresh from this set alone.
		/// </summary>
		public Status CurrentStatus
		{
			get
			{
				return _currentStatus;
			}
			set
			{
				_currentStatus = value;
				NotifyPropertyChanged(new string[] { "CurrentStatus" });
			}
		}
		string _transId;
		public string TransId
		{
			get { return _transId; }
			set { _transId = value; NotifyPropertyChanged(new string[] { "TransId" }); }
		}
		DateTime _date;
		public DateTime Date
		{
			get { return _date; }
			set
			{
				_date = value;
				NotifyPropertyChanged(new string[] { "Date" });
			}
		}

		string _payeeNumber;
		public string PayeeNumber
		{
			get { return _payeeNumber; }
			set
			{
				_payeeNumber = value;
				NotifyPropertyChanged(new string[] { "PayeeNumber" });
			}
		}

		string _targClass;
		public string TargClass
		{
			get { return _targClass; }
			set
			{
				_targClass = value;
				NotifyPropertyChanged(new string[] { "TargClass" });
			}
		}

		bool _isMoneyIn;
		public bool IsMoneyIn
		{
			get { return _isMoneyIn; }
			set
			{
				_isMoneyIn = value;
				NotifyPropertyChanged(new string[] { "IsMoneyIn" });
			}
		}

		TxnType _transType;
		public TxnType TransType
		{
			get { return _transType; }
			// Only TransType is notified, so the label, the value and the action list refresh only
			// when they are read again.
			set
			{
				_transType = value;
				NotifyPropertyChanged(new string[] { "TransType" });
			}
		}

		bool _hasPayeeError;
		bool _hasAccountError;
		/// <summary>
		/// These are plain fields with no notification. The next SelectedComboItem set consumes
		/// DoNotInvokeSelectedEvent.
		/// </summary>
		public bool MarkedForRemoval;
		public bool DoNotInvokeSelectedEvent;

		public bool HasAccountError
		{
			get { return _hasAccountError; }
			set { _hasAccountError = value; NotifyPropertyChanged(new string[] { "HasAccountError" }); }
		}

		public bool HasPayeeError
		{
			get { return _hasPayeeError; }
			set { _hasPayeeError = value; NotifyPropertyChanged(new string[] { "HasPayeeError" }); }
		}
		string _payeeError;

        /// <summary>
        /// Written by GetActionItems and read only when the match action is chosen. It stays 0
        /// until the list has been built for a row that is not Matched.
        /// </summary>
        int _matchTransactionId;

        public string AccountError
		{
			get { return _accountError; }
			set
			{
				// Acts only on a real change, so setting null when the value is already null
				// neither logs nor resets anything.
				if (_accountError != value)
				{
					_accountError = value;
					NotifyPropertyChanged(new string[] { "AccountError" });
					HasAccountError = !string.IsNullOrEmpty(_accountError);
					// A non-empty message is logged as a validation error, while clearing it asks
					// the model to reset the account error state for this TransId.
					if (_hasAccountError)
						SolreTecLogger.LogWorkflowAction(LoggerAction.LogValidationError, "AccountError: " + _accountError);
					else
						OlbWorkflowModel.GetInstance().ResetAccountErrorState(TransId);
				}
			}
		}

		string _accountError;

		public string PayeeError
		{
			get { return _payeeError; }
			set
			{
				// There is no equality check here, unlike AccountError, so repeating a value logs
				// it again or resets the model's payee error state again.
				_payeeError = value;
				NotifyPropertyChanged(new string[] { "PayeeError" });
				HasPayeeError = !string.IsNullOrEmpty(_payeeError);
				if (_hasPayeeError)
					SolreTecLogger.LogWorkflowAction(LoggerAction.LogValidationError, "PayeeError: " + _payeeError);
				else
					OlbWorkflowModel.GetInstance().ResetPayeeErrorState(TransId);
			}
		}

		/// <summary>
		/// Formats the date with the current culture's short date pattern.
		/// </summary>
		public string GetShortdate { get { return Date.ToShortDateString(); } }

		ICommand _helpCommand;
		/// <summary>
		/// Set just before an action is sent and cleared at the end of the setter. Only the combo
		/// setter reads it.
		/// </summary>
		bool IsInSelectingComboItem;
	}
}
