/*
 * Turns transactions into records and then into XML. TransactionAddMultipleImplEx adapts an
 * OlbTransaction model to the ITransaction getters by overriding them. TransactionSrcInfo,
 * TransactionTargetInfo and BankTransactionInfo each copy one part of an ITransaction, or of
 * renaming data, into plain string fields, turning nulls into defaults, and each has an IsEqual
 * that compares field by field. TransactionInfo groups one header, its list of split lines and the
 * bank data. TransactionCreator collects TransactionInfo objects through AddTransaction and then
 * writes all of them out, in insertion order, with CreateXMLTransactionString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils = PelbeTec.OLBUIUtility;
 

namespace OLB_Workflow
{
    /// <summary>
    /// Both Log and LogToFile return at once, so calls to Log write nothing and change no state.
    /// </summary>
    public class DbgLogTime
    {
        public  DbgLogTime() 
        { 
         }
        public void  Log(string strTxt)
        {
            return;
        }
        private  void LogToFile(string strTxt)
        {
            return;
        }
    }
    /// <summary>
    /// This TransactionAddMultipleImplEx code class implements ITransaction. This class implementation is data driven
    /// </summary>
    public class TransactionAddMultipleImplEx : TransactionAddMultipleImpl
    {
        /// <summary>
        /// Model whose fields the overrides below return; it is set once, in the constructor.
        /// </summary>
        OLB_Workflow.WPF.Model.OlbTransaction m_trans;

        /// <summary>
        /// The base class gets a newly created DataGridViewRow with no cells filled, while
        /// strAccountType and txnType pass through unchanged.
        /// </summary>
        public TransactionAddMultipleImplEx(OLB_Workflow.WPF.Model.OlbTransaction r, string strAccountType, TxnType txnType)
            : base(new System.Windows.Forms.DataGridViewRow(), strAccountType, txnType)
        {
            m_trans = r;
        }

        /// <summary>
        /// Returns an empty string unless the model has no account and its required-accounts answer
        /// equals UIData.strYes. In that case a Deposit of exactly zero selects the uncategorized
        /// expense tag, and any other Deposit, negative included, selects the income tag. Example:
        /// empty Account, answer strYes, Deposit 0 and Payment 40 gives the expense tag.
        /// </summary>
        public override string GetSpecialInstructions()
        {
            string strSpl = "";
            // if must choose option and not answered yet then handle uncategorized txn
            if ( string.IsNullOrEmpty(m_trans.Account) && 
                 (m_trans.AddMultipleColumnNameRequiredAccountsAnswer != null) && 
                 (m_trans.AddMultipleColumnNameRequiredAccountsAnswer.Equals(UIData.strYes))  )
            {
                // There is no account/category, use this info to create a sensible one..
                
                if(0 == m_trans.Deposit)
                {
                    // Have a payment, so create a an Uncategorized Expense, as theobject name says..
                    strSpl = @"<UseUncategorizedExpenseAccount>TRUE</UseUncategorizedExpenseAccount>";
                }
                else // Assume a deposit now..
                {
                    // Have a deposit, so create an Uncategorized Income as theobject name says..
                    strSpl = @"<UseUncategorizedIncomeAccount>TRUE</UseUncategorizedIncomeAccount>";
                }
            }
            return strSpl;
        }

       public override string GetDate()
        {	// MM-dd-yyyy                                   
            return(m_trans.Date.ToString("MM-dd-yyyy"));
        }
        public override string GetNumber()
        {
            return(m_trans.PayeeNumber);
        }
        public override string GetName()
        {
            return(m_trans.PayeeName);
        }
        /// <summary>
        /// A Deposit above zero wins. A zero or negative Deposit falls back to Payment, so Deposit
        /// 0 with Payment 15 reports 15, and no sign is added to show direction.
        /// </summary>
        public override string GetAmount()
        {
            if(m_trans.Deposit > 0)
            {
                return(Convert.ToString(m_trans.Deposit));
            }
            else
            {
                return(Convert.ToString(m_trans.Payment));
            }
        }
        public override string GetMemo()
        {
            return(m_trans.Memo);
        }
        public override string GetTargetAccount()
        {
            return( m_trans.Account);
        }
        public override string GetTargetClass()
        {
            return (m_trans.TargClass);
        }
    }

#region Classes for Tracking User changes in UI
    /// <summary>
    /// Header fields of one transaction as strings, used to tell whether the user changed anything
    /// in the UI; every field is non-null once either constructor finishes.
    /// </summary>
    public class TransactionSrcInfo
    {
        public string strDate;
        public string strAmount;
        public string strName;
        public string strMemo;
        public string strNumber;
        public string strAccount;
        public string strType;
        public string strSpecialInstructions;

        public TransactionSrcInfo()
        {
            strDate = "";
            strAmount = "";
            strName = "";
            strMemo = "";
            strNumber = "";
            strAccount = "";
            strType = "";
            strSpecialInstructions = "";
        }

        /// <summary>
        /// Compares the eight fields in order with case-sensitive ordinal string equality and
        /// returns false at the first difference.
        /// </summary>
        public bool IsEqual(TransactionSrcInfo srcInfo)
        {
            if (false == strDate.Equals(srcInfo.strDate))
            {
                return (false);
            }
            if (false == strAmount.Equals(srcInfo.strAmount))
            {
                return (false);
            }

            if (false == strName.Equals(srcInfo.strName))
            {
                return (false);
            }

            if (false == strMemo.Equals(srcInfo.strMemo))
            {
                return (false);
            }

            if (false == strNumber.Equals(srcInfo.strNumber))
            {
                return (false);
            }
            if (false == strAccount.Equals(srcInfo.strAccount))
            {
                return (false);
            }
            if (false == strType.Equals(srcInfo.strType))
            {
                return (false);
            }
            if (false == strSpecialInstructions.Equals(srcInfo.strSpecialInstructions))
            {
                return (false);
            }
            return (true);

        }

        /// <summary>
        /// Amount has currency signs and commas removed; name, memo, number and account go through
        /// Utils.SpecialXMLencode; date, type and special instructions are kept as returned. The
        /// null checks that follow turn a null from those steps into an empty string.
        /// </summary>
        public TransactionSrcInfo(ITransaction trnx)
        {
            strDate = trnx.GetDate();
            strAmount = CleanAmount(trnx.GetAmount());
            strName = Utils.SpecialXMLencode(trnx.GetName());
            strMemo = Utils.SpecialXMLencode(trnx.GetMemo());
            strNumber = Utils.SpecialXMLencode(trnx.GetNumber());
            strAccount = Utils.SpecialXMLencode(trnx.GetAccount());
            strType = trnx.GetTransactionTypeString();
            strSpecialInstructions = trnx.GetSpecialInstructions();

            if (null == strDate)
            {
                strDate = "";
            }
            if (null == strAmount)
            {
                strAmount = "";
            }
            if (null == strName)
            {
                strName = "";
            }
            if (null == strMemo)
            {
                strMemo = "";
            }
            if (null == strNumber)
            {
                strNumber = "";
            }
            if (null == strAccount)
            {
                strAccount = "";
            }
            if (null == strType)
            {
                strType = "";
            }
            if (null == strSpecialInstructions)
            {
                strSpecialInstructions = "";
            }
        }

        /// <summary>
        /// Strips every '$' and ',' and nothing else, so "$1,234.50" becomes "1234.50" while other
        /// symbols or spaces remain.
        /// </summary>
        private string CleanAmount(string strAmountToClean)
        {
            string strCleanAmount = strAmountToClean.Replace("$", "");
            strCleanAmount = strCleanAmount.Replace(",", "");
            return (strCleanAmount);
        }
    }

    /// <summary>
    /// One split line of a transaction, compared by IsEqual the same way as the header; unlike the
    /// header, it keeps billable as text that defaults to "False".
    /// </summary>
    public class TransactionTargetInfo
    {
        public TransactionTargetInfo()
        {
            strAmount = "";
            strName = "";
            strMemo = "";
            strAccount = "";
            strBillable = "False";
            strClass = "";
            strType = "";
            strNumber = "";
            strTgtType = "";
            strRecNum = "";
            strPayment = "";
        }

        public bool IsEqual(TransactionTargetInfo targetInfo)
        {
            if (!strAmount.Equals(targetInfo.strAmount))
            {
                return (false);
            }
            if (!strName.Equals(targetInfo.strName))
            {
                return (false);
            }
            if (!strMemo.Equals(targetInfo.strMemo))
            {
                return (false);
            }
            if (!strAccount.Equals(targetInfo.strAccount))
            {
                return (false);
            }
            if (!strBillable.Equals(targetInfo.strBillable))
            {
                return (false);
            }
            if (!strClass.Equals(targetInfo.strClass))
            {
                return (false);
            }
            if (!strType.Equals(targetInfo.strType))
            {
                return (false);
            }
            if (!strNumber.Equals(targetInfo.strNumber))
            {
                return (false);
            }
            if (!strTgtType.Equals(targetInfo.strTgtType))
            {
                return (false);
            }
            if (!strRecNum.Equals(targetInfo.strRecNum))
            {
                return (false);
            }
            if (!strPayment.Equals(targetInfo.strPayment))
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Amount and Payment are cleaned like the header amount, text fields pass through
        /// Utils.SpecialXMLencode, and the rest are stored as returned.
        /// </summary>
        public TransactionTargetInfo(ITransaction trnx)
        {
            // Even if the user does not set anything, we have to create a txn with the amounts for "Undo' to work
            strAmount = CleanAmount(trnx.GetTargetAmount());
            strName = Utils.SpecialXMLencode(trnx.GetTargetName());
            strMemo = Utils.SpecialXMLencode(trnx.GetTargetMemo());
            strAccount = Utils.SpecialXMLencode(trnx.GetTargetAccount());
            strBillable = trnx.GetTargetBillable();
            strClass = Utils.SpecialXMLencode(trnx.GetTargetClass());
            strType = trnx.GetTargetTransactionTypeString();
            strNumber = Utils.SpecialXMLencode(trnx.GetTargetCheckNumber());
            strTgtType = trnx.GetTargetType();
            strRecNum = trnx.GetTargetRecNum();
            strPayment = CleanAmount(trnx.GetTargetPayment());

            if (null == strAmount)
            {
                strAmount = "";
            }
            // An empty amount becomes UIData.strZero, so every line carries an amount; Payment
            // gets no such default and stays empty if nothing came back.
            if (strAmount == "")
            {
                strAmount = UIData.strZero;
            }
            if (null == strName)
            {
                strName = "";
            }
            if (null == strMemo)
            {
                strMemo = "";
            }
            if (null == strAccount)
            {
                strAccount = "";
            }
            // Billable falls back to "False" for both null and empty, matching the default
            // constructor.
            if (String.IsNullOrEmpty(strBillable))
            {
                strBillable = "False";
            }
            if (null == strClass)
            {
                strClass = "";
            }
            if (null == strType)
            {
                strType = "";
            }
            if (null == strNumber)
            {
                strNumber = "";
            }
            if (null == strTgtType)
            {
                strTgtType = "";
            }
            if (null == strRecNum)
            {
                strRecNum = "";
            }
            if (null == strPayment)
            {
                strPayment = "";
            }
        }

        /// <summary>
        /// Same stripping as TransactionSrcInfo.CleanAmount.
        /// </summary>
        private string CleanAmount(string strAmountToClean)
        {
            string strCleanAmount = strAmountToClean.Replace("$", "");
            strCleanAmount = strCleanAmount.Replace(",", "");
            return (strCleanAmount);
        }

        public string strAmount;
        public string strName;
        public string strMemo;
        public string strAccount;
        public string strBillable;
        public string strClass;
        public string strType;

        public string strNumber;
        public string strTgtType;
        public string strRecNum;
        public string strPayment;
    }

    /// <summary>
    /// Downloaded-row data for one transaction: its OLB transaction id plus the payee, renamed
    /// payee and memo taken from the renaming rules.
    /// </summary>
    public class BankTransactionInfo
    {
        public BankTransactionInfo()
        {
            strOLBTxnID = "";
            strDownloadedTransactionPayee = "";
            strDownloadedTransactionRenamedPayee = "";
            strDownloadedTransactionMemo = "";
        }

        public bool IsEqual(BankTransactionInfo bankTransactionInfo)
        {
            if (!strOLBTxnID.Equals(bankTransactionInfo.strOLBTxnID))
            {
                return(false);
            }
            if (!strDownloadedTransactionPayee.Equals(bankTransactionInfo.strDownloadedTransactionPayee))
            {
                return (false);
            }
            if (!strDownloadedTransactionRenamedPayee.Equals(bankTransactionInfo.strDownloadedTransactionRenamedPayee))
            {
                return (false);
            }
            if (!strDownloadedTransactionMemo.Equals(bankTransactionInfo.strDownloadedTransactionMemo))
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Copies the id and three strings from renamingRulesData as they are, with no encoding,
        /// then turns nulls into empty strings.
        /// </summary>
        public BankTransactionInfo(string sOLBTxnID, RenamingRulesData renamingRulesData)
        {
            strOLBTxnID = sOLBTxnID;
            strDownloadedTransactionPayee = renamingRulesData.m_strDownloadedTransactionPayee;
            strDownloadedTransactionRenamedPayee = renamingRulesData.m_strDownloadedTransactionRenamedPayee;
            strDownloadedTransactionMemo = renamingRulesData.m_strDownloadedTransactionMemo;
            if (null == strOLBTxnID)
            {
                strOLBTxnID = "";
            }
            if (null == strDownloadedTransactionPayee)
            {
                strDownloadedTransactionPayee = "";
            }
            if (null == strDownloadedTransactionRenamedPayee)
            {
                strDownloadedTransactionRenamedPayee = "";
            }
            if (null == strDownloadedTransactionMemo)
            {
                strDownloadedTransactionMemo = "";
            }
        }

        public string strOLBTxnID;
        public string strDownloadedTransactionPayee;
        public string strDownloadedTransactionRenamedPayee;
        public string strDownloadedTransactionMemo;
    }

    /// <summary>
    /// Pairs one header, its split lines and the downloaded-row data; the default constructor
    /// leaves all three non-null, with an empty line list.
    /// </summary>
    public class TransactionInfo
    {
        public TransactionInfo()
        {
            transactionSrcInfo = new TransactionSrcInfo();
            listTransactionTargetInfo = new List<TransactionTargetInfo>();
            bankTransactionInfo = new BankTransactionInfo();
        }
        /// <summary>
        /// Lines are compared by position once the counts match, so the same lines in another order
        /// count as a change.
        /// </summary>
        public bool IsEqual(TransactionInfo txnInfo)
        {
            if (false == transactionSrcInfo.IsEqual((txnInfo.transactionSrcInfo)))
            {
                return false;
            }
            if(listTransactionTargetInfo.Count != txnInfo.listTransactionTargetInfo.Count)
            {
                return (false);
            }
            for(int k=0; k< listTransactionTargetInfo.Count; ++k)
            {
                if(false == listTransactionTargetInfo[k].IsEqual(txnInfo.listTransactionTargetInfo[k]))
                {
                    return( false);
                }
            }
            if(false == bankTransactionInfo.IsEqual((txnInfo.bankTransactionInfo)))
            {
                return( false);
            }
            return (true);
        }
        public TransactionSrcInfo transactionSrcInfo;
        public List<TransactionTargetInfo> listTransactionTargetInfo;
        public BankTransactionInfo bankTransactionInfo;
    }
#endregion //Classes for User changes in UI
}

namespace OLB_Workflow
{
    /// <summary>
    /// Builds the transaction XML the host records: one OLBTransaction per transaction added, with
    /// the downloaded row it came from, its header fields and one Line per split. The text values
    /// arrive XML-encoded from the TransactionInfo classes above.
    /// </summary>
    public class TransactionCreator
    {
        /// <summary>
        /// Grows with every AddTransaction and is not cleared here, so each
        /// CreateXMLTransactionString call writes every transaction added so far, in the order
        /// added.
        /// </summary>
        private readonly List<TransactionInfo> m_Transactions = new List<TransactionInfo>();

        /// <summary>
        /// The transaction is read into strings right away, so later changes to the ITransaction
        /// object do not reach the stored record.
        /// </summary>
        public void AddTransaction(ITransaction transaction, string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            m_Transactions.Add(CreateTransactionInfo(transaction, strOLBTxnID, renamingRulesData));
        }

        /// <summary>
        /// Reads the header and every split line. A walk that ends at once still gives one line,
        /// which the transaction fills from its header; empty lines are left out.
        /// </summary>
        public static TransactionInfo CreateTransactionInfo(ITransaction transaction, string strOLBTxnID, RenamingRulesData renamingRulesData)
        {
            TransactionInfo info = new TransactionInfo();
            info.transactionSrcInfo = new TransactionSrcInfo(transaction);
            info.bankTransactionInfo = new BankTransactionInfo(strOLBTxnID, renamingRulesData);
            // The ITransaction acts as a cursor: SetFirstTarget and SetNextTarget move it, and the
            // Target getters read the current line. A TargetEmpty status skips the line, a
            // TargetEnd from SetFirstTarget still adds that line, and a TargetEnd from
            // SetNextTarget stops without adding one. Trace: statuses TargetBegin then TargetEnd
            // give one line; TargetBegin, TargetEmpty, TargetBegin, TargetEnd give two.
            TargetStatus status = transaction.SetFirstTarget();
            while (true)
            {
                if (status != TargetStatus.TargetEmpty)
                {
                    info.listTransactionTargetInfo.Add(new TransactionTargetInfo(transaction));
                }
                if (status == TargetStatus.TargetEnd)
                {
                    break;
                }
                status = transaction.SetNextTarget();
                if (status == TargetStatus.TargetEnd)
                {
                    break;
                }
            }
            return info;
        }

        public string CreateXMLTransactionString()
        {
            // Each transaction becomes one OLBTransaction holding the bank fields, then the header
            // fields, then one Line per stored target; with nothing added, the result is just the
            // empty OLBTransactions root.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<OLBTransactions>");
            foreach (TransactionInfo info in m_Transactions)
            {
                TransactionSrcInfo src = info.transactionSrcInfo;
                BankTransactionInfo bank = info.bankTransactionInfo;
                sb.Append("<OLBTransaction>");
                // BankTransactionInfo stores the id as given, so it is passed through
                // Utils.SpecialXMLencode here; the three renaming fields below are written exactly
                // as stored.
                Element(sb, "OLBTxnID", Utils.SpecialXMLencode(bank.strOLBTxnID));
                Element(sb, "DownloadedPayee", bank.strDownloadedTransactionPayee);
                Element(sb, "RenamedPayee", bank.strDownloadedTransactionRenamedPayee);
                Element(sb, "DownloadedMemo", bank.strDownloadedTransactionMemo);
                Element(sb, "Type", src.strType);
                Element(sb, "Date", src.strDate);
                Element(sb, "Amount", src.strAmount);
                Element(sb, "Name", src.strName);
                Element(sb, "Memo", src.strMemo);
                Element(sb, "Number", src.strNumber);
                Element(sb, "Account", src.strAccount);
                Element(sb, "SpecialInstructions", src.strSpecialInstructions);
                foreach (TransactionTargetInfo target in info.listTransactionTargetInfo)
                {
                    sb.Append("<Line>");
                    Element(sb, "Amount", target.strAmount);
                    Element(sb, "Name", target.strName);
                    Element(sb, "Memo", target.strMemo);
                    Element(sb, "Account", target.strAccount);
                    Element(sb, "Billable", target.strBillable);
                    Element(sb, "Class", target.strClass);
                    Element(sb, "Type", target.strType);
                    Element(sb, "Number", target.strNumber);
                    Element(sb, "TargetType", target.strTgtType);
                    Element(sb, "RecNum", target.strRecNum);
                    Element(sb, "Payment", target.strPayment);
                    sb.Append("</Line>");
                }
                sb.Append("</OLBTransaction>");
            }
            sb.Append("</OLBTransactions>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes &lt;name&gt;value&lt;/name&gt; with the value copied verbatim, so callers must
        /// pass text already encoded; an empty value gives an empty element such as
        /// &lt;Memo&gt;&lt;/Memo&gt;.
        /// </summary>
        private static void Element(System.Text.StringBuilder sb, string strName, string strEncodedValue)
        {
            sb.Append('<').Append(strName).Append('>').Append(strEncodedValue).Append("</").Append(strName).Append('>');
        }
    }
}
