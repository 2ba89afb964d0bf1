/*
 * Presents one downloaded data row as a single-target ITransaction. The date, number, description
 * and amount come from the row. The type comes from the data provider. The target account and any
 * prepended account number come from the master controller, using the row's description. Most
 * target fields return empty text or the zero constant, and both target-stepping methods return
 * TargetEnd, so callers see exactly one target. Nothing is cached: each getter reads the row
 * again.
 */
using System.Data;
using System.Windows.Forms;
using PelbeTec;

namespace OLB_Workflow
{
    public class PreFilledTxn : ITransaction
    {
        private UIDataProvider m_UIDataProvider;
        private DataRow m_DataRow;
        private string m_strAccountType;
        private UIMasterContorller m_masterCtrl;
        /// <summary>
        /// Only references are stored, so later edits to the row show up in every getter call.
        /// </summary>
        public PreFilledTxn(UIMasterContorller masterCtrl, UIDataProvider dataProvider, DataRow dataRow, string strAccountType)
        {
            m_UIDataProvider = dataProvider;
            m_DataRow = dataRow;
            m_strAccountType = strAccountType;
            m_masterCtrl = masterCtrl;
        }
        public string GetSpecialInstructions()
        {
            return "";
        }
        public TxnType GetTransactionType()
        {
            return m_UIDataProvider.GetTransactionType(m_DataRow, m_strAccountType);
        }
        public string GetTransactionTypeString()
        {
            TxnType txnType = m_UIDataProvider.GetTransactionType(m_DataRow, m_strAccountType);
            TxnTypeHelper helper = TxnTypeHelper.GetInstance();
            return helper.GetTranscationType(txnType);
        }
        public string GetDate()
        {
            // The date cell is parsed through OLBUIUtility and then formatted as two-digit month,
            // two-digit day and four-digit year, joined by dashes.
            return OLBUIUtility.GetDateTime(m_DataRow["Date"].ToString()).ToString("MM-dd-yyyy");
        }
        public string GetNumber()
        {
            return m_DataRow["Number"].ToString();
        }
        public string GetName()
        {
            return m_DataRow["Description"].ToString();
        }
        public string GetAmount()
        {
            // The direction picks the column: money-in rows read the deposit column and all others
            // read the payment column, each returned as text.
            if (m_UIDataProvider.IsMoneyIn(m_DataRow))
            {
                return m_DataRow[UIData.strLHSDataColumnNameDeposit].ToString();
            }
            else
            {
                return m_DataRow[UIData.strLHSDataColumnNamePayment].ToString();
            }
        }
        public string GetAccount()
        {
            return "";
        }
        public string GetMemo()
        {
            // find out if we have a prepend account number
            string acctNum = GetName();
            if (m_masterCtrl.GetAccountNumberForQBName(ref acctNum))
            {
                // The prefix plus the number is used only when the lookup reports true and gives
                // non-empty text; otherwise the downloaded memo column is returned.
                if (!string.IsNullOrEmpty(acctNum))
                {
                    // pull out account number from Data
                    string acctNumStr = Resource.StrPrependAccountNumber + acctNum;
                    return acctNumStr;
                }
            }
            return m_DataRow[UIData.GetDownloadedMemoColumnName()].ToString();
        }
        /// <summary>
        /// Both calls return TargetEnd, so iterating targets stops right after the first.
        /// </summary>
        public TargetStatus SetFirstTarget() { return TargetStatus.TargetEnd; }
        public TargetStatus SetNextTarget() { return TargetStatus.TargetEnd; }
        public string GetTargetAccount()
        {
            // The description selects the association view, and the long account name is read from
            // its first row. FinishLater treats an empty name as "no target".
            DataView accountAssocView = m_masterCtrl.GetOLBAccountAssociationView(GetName());

            BindingSource accountAssocViewBinding = new BindingSource { DataSource = accountAssocView };
            DataRowView accountAssocRow = accountAssocViewBinding[0] as DataRowView;
            return accountAssocRow[UIData.strQBLongAccountName].ToString();
        }
        public string GetTargetAmount()
        {
            // The target amount is the same as the row amount, chosen from deposit or payment in
            // the same way.
            return GetAmount();
        }
        public string GetTargetMemo()
        {
            return "";
        }
        public string GetTargetName()
        {
            return "";
        }
        public string GetTargetClass()
        {
            return "";
        }
        public string GetTargetBillable()
        {
            return "";
        }
        public string GetTargetCheckNumber()
        {
            return "";
        }
        public string GetTargetTransactionTypeString()
        {
            return "";
        }
        public string GetTargetType()
        {
            string strAccountType = "";
            return strAccountType;
        }
        public string GetTargetRecNum()
        {
            string strRecNum = "";
            return strRecNum;
        }

        public string GetTargetPayment()
        {
            // The target payment is always the UIData zero constant, not a value read from the
            // row.
            string strAmount = UIData.strZero;
            return strAmount;
        }
    }
}
