// Stand-in support: the native host's online banking data and its answers to the workflow's
// commands (QBONLI32). It holds a company file (accounts, names, classes, renaming rules, register,
// preferences) and one account's downloaded bank rows, both from stubs/Host/data/olb, matches and
// renames the rows as the host does, and records, matches, deletes and refreshes on the workflow's
// commands, telling what it did (Recorded). Windows that only the host shows are passed to
// HostWindowHandler, its New dialog to NewListItemDialog.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Interop.Olb
{
    public class OlbHost
    {
        private static readonly string[] BalanceSheetTypes =
        {
            "Bank", "Accounts Receivable", "Other Current Asset", "Fixed Asset", "Other Asset", "Accounts Payable",
            "Credit Card", "Other Current Liability", "Long Term Liability", "Equity",
        };

        private XElement m_Company = new XElement("Company");
        private XElement m_Download = new XElement("Download");
        private readonly HashSet<string> m_ChangedLists = new HashSet<string>();
        private int m_nNextID = 1;

        public static OlbHost Current { get; set; } = new OlbHost();

        /// <summary>
        /// What the host did on the workflow's commands and calls, in order, one line each.
        /// </summary>
        public List<string> Actions { get; } = new List<string>();

        /// <summary>
        /// Told each line of Actions as it is recorded.
        /// </summary>
        public Action<string> Recorded { get; set; }

        /// <summary>
        /// The host's New dialog for a list (Account, Name, Class) with the type it offers first:
        /// answers the name and type entered, or null when the user cancelled.
        /// </summary>
        public Func<string, string, string[]> NewListItemDialog { get; set; }

        /// <summary>
        /// Told the list (Accounts, Names, Classes) the host added to, to pass on to the workflow.
        /// </summary>
        public Action<string> ListChanged { get; set; }

        /// <summary>
        /// Told when the host's own form changed its transactions, to send the workflow its data.
        /// </summary>
        public Action TransactionsChanged { get; set; }

        /// <summary>
        /// Whether a line of a split grid is active, as the workflow last said: the host's Delete
        /// Line applies to it.
        /// </summary>
        public bool GridRowActive { get; private set; }

        /// <summary>
        /// Shows a host window (AddMultiple, RenamingRules) or closes the workflow (OnUIClose);
        /// answers 0 when it did.
        /// </summary>
        public Func<string, int> HostWindowHandler { get; set; }

        /// <summary>
        /// Loads a download file of stubs/Host/data/olb and the company file it names, and makes
        /// them the host's data.
        /// </summary>
        public static OlbHost Load(string strDownloadFile)
        {
            string strPath = File.Exists(strDownloadFile) ? strDownloadFile : HostData.PathOf(Path.Combine("olb", strDownloadFile));
            OlbHost host = new OlbHost();
            host.m_Download = XElement.Load(strPath);
            host.m_Company = XElement.Load(Path.Combine(Path.GetDirectoryName(strPath), (string)host.m_Download.Attribute("Company")));
            host.Folder = Path.GetDirectoryName(strPath);
            Current = host;
            return host;
        }

        public string Folder { get; private set; } = "";
        public string AccountName { get { return (string)m_Download.Attribute("Account") ?? ""; } }
        public string CompanyFileGuid { get { return (string)m_Company.Attribute("Guid") ?? ""; } }
        public IEnumerable<XElement> RegisterTransactions { get { return m_Company.Elements("Txn"); } }
        public IEnumerable<XElement> DownloadedRows { get { return m_Download.Elements("Txn"); } }

        public void Record(string strAction)
        {
            Actions.Add(strAction);
            Recorded?.Invoke(strAction);
        }

        public int RunHostWindow(string strWindow)
        {
            Record(strWindow);
            return HostWindowHandler == null ? 1 : HostWindowHandler(strWindow);
        }

        public bool GetPreference(string strName)
        {
            XElement preferences = m_Company.Element("Preferences");
            string strValue = preferences == null ? null : (string)preferences.Attribute(strName);
            return strValue == "true" || strValue == "1";
        }

        #region Lists

        private static string LongName(XElement item)
        {
            string strParent = (string)item.Attribute("Parent");
            return string.IsNullOrEmpty(strParent) ? (string)item.Attribute("Name") : strParent + ":" + (string)item.Attribute("Name");
        }

        private XElement FindAccount(string strLongName)
        {
            return m_Company.Elements("Account").FirstOrDefault(a => LongName(a) == strLongName);
        }

        private XElement FindName(string strLongName)
        {
            return m_Company.Elements("Name").FirstOrDefault(n => LongName(n) == strLongName);
        }

        private string NameType(XElement name)
        {
            string strType = (string)name.Attribute("Type");
            return strType == "Customer" ? "Customer:Job" : strType;
        }

        private static string ToXml(DataTable table)
        {
            DataSet data = new DataSet(table.TableName + "s");
            data.Tables.Add(table);
            StringWriter writer = new StringWriter();
            data.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        private static DataTable NewTable(string strName, params string[] columns)
        {
            DataTable table = new DataTable(strName);
            foreach (string strColumn in columns)
            {
                table.Columns.Add(strColumn);
            }
            return table;
        }

        private string AccountsXml()
        {
            DataTable table = NewTable("Account", "Name", "LongName", "Type", "SpecialType", "BalanceSheet", "Number");
            foreach (XElement account in m_Company.Elements("Account"))
            {
                string strType = (string)account.Attribute("Type");
                table.Rows.Add((string)account.Attribute("Name"), LongName(account), strType, (string)account.Attribute("SpecialType") ?? "",
                    BalanceSheetTypes.Contains(strType) ? "TRUE" : "FALSE", (string)account.Attribute("Number") ?? "");
            }
            return ToXml(table);
        }

        private string NamesXml()
        {
            DataTable table = NewTable("Name", "Name", "LongName", "Type");
            foreach (XElement name in m_Company.Elements("Name"))
            {
                table.Rows.Add((string)name.Attribute("Name"), LongName(name), NameType(name));
            }
            return ToXml(table);
        }

        private string ClassesXml()
        {
            DataTable table = NewTable("Class", "Name", "LongName");
            foreach (XElement item in m_Company.Elements("Class"))
            {
                table.Rows.Add((string)item.Attribute("Name"), LongName(item));
            }
            return ToXml(table);
        }

        /// <summary>
        /// The accounts a name goes to: the account of a renaming rule for it, else the split
        /// accounts of its latest register transaction.
        /// </summary>
        private string AssociationsXml(string strName)
        {
            DataTable table = NewTable("Association", "QBLongName", "AccountLongName", "Order");
            XElement rule = m_Company.Elements("Rule").FirstOrDefault(r => (string)r.Attribute("Name") == strName && !string.IsNullOrEmpty((string)r.Attribute("Account")));
            List<string> accounts = new List<string>();
            if (rule != null)
            {
                accounts.Add((string)rule.Attribute("Account"));
            }
            else
            {
                XElement latest = RegisterTransactions.Where(t => (string)t.Attribute("Name") == strName && t.Elements("Line").Any())
                    .OrderBy(t => Date(t)).LastOrDefault();
                if (latest != null)
                {
                    accounts.AddRange(latest.Elements("Line").Select(l => (string)l.Attribute("Account")).Distinct());
                }
            }
            for (int i = 0; i < accounts.Count; i++)
            {
                table.Rows.Add(strName, accounts[i], i.ToString(CultureInfo.InvariantCulture));
            }
            return ToXml(table);
        }

        /// <summary>
        /// The uncategorized account of a side, created when the company has none yet; its name
        /// then carries the "::::CREATED" mark.
        /// </summary>
        private string UncategorizedAccount(string strName, string strType)
        {
            if (FindAccount(strName) != null)
            {
                return strName;
            }
            m_Company.Add(new XElement("Account", new XAttribute("Name", strName), new XAttribute("Type", strType)));
            m_ChangedLists.Add("Accounts");
            return strName + "::::CREATED";
        }

        #endregion

        #region Downloaded rows

        private static DateTime Date(XElement item)
        {
            return DateTime.ParseExact((string)item.Attribute("Date"), "MM-dd-yyyy", CultureInfo.InvariantCulture);
        }

        private static decimal Amount(XElement item, string strAttribute = "Amount")
        {
            return decimal.Parse((string)item.Attribute(strAttribute) ?? "0", CultureInfo.InvariantCulture);
        }

        private static string Text(decimal amount)
        {
            return amount.ToString("F2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The register transaction a downloaded row matches: one of the account's uncleared
        /// transactions with the same signed amount and the same number, or, without numbers,
        /// within ten days; each register transaction matches one row at most, the earlier row
        /// first.
        /// </summary>
        public XElement FindMatch(XElement row)
        {
            HashSet<XElement> taken = new HashSet<XElement>();
            foreach (XElement other in DownloadedRows)
            {
                string strNumber = (string)other.Attribute("Number") ?? "";
                XElement match = (string)other.Attribute("NotAMatch") == "true" ? null : RegisterTransactions.FirstOrDefault(t =>
                    (string)t.Attribute("Account") == AccountName && (string)t.Attribute("Cleared") != "true" && !taken.Contains(t)
                    && Amount(t) == Amount(other)
                    && (strNumber.Length > 0 && strNumber == ((string)t.Attribute("Number") ?? "")
                        || strNumber.Length == 0 && Math.Abs((Date(t) - Date(other)).TotalDays) <= 10));
                if (other == row)
                {
                    return match;
                }
                if (match != null)
                {
                    taken.Add(match);
                }
            }
            return null;
        }

        /// <summary>
        /// The renaming rule whose text the downloaded payee contains, ignoring case.
        /// </summary>
        public XElement FindRule(XElement row)
        {
            string strPayee = ((string)row.Attribute("Payee") ?? "").ToUpperInvariant();
            return m_Company.Elements("Rule").FirstOrDefault(r => strPayee.Contains(((string)r.Attribute("Contains")).ToUpperInvariant()));
        }

        /// <summary>
        /// The data the host pushes to the workflow: its schema and XML, with the account, the
        /// preferences, the column dictionaries and the rows, each Matched, Renamed (by a rule) or
        /// Unmatched; a row whose payee is a name of the company is described by that name.
        /// </summary>
        public void GetWorkflowData(out string strSchema, out string strXml)
        {
            DataSet data = new DataSet("OLBWorkflow");
            XElement account = FindAccount(AccountName);
            DataTable table = NewTable("QBAccount", "Name", "LongName", "Type");
            table.Rows.Add((string)account.Attribute("Name"), LongName(account), (string)account.Attribute("Type"));
            data.Tables.Add(table);
            string[] preferences = { "UseClassTracking", "RequireAccounts", "RetainedEarningsWarning", "EnterMovesBetweenFields" };
            table = NewTable("Preferences", preferences);
            table.Rows.Add(preferences.Select(p => (object)(GetPreference(p) ? "true" : "false")).ToArray());
            data.Tables.Add(table);
            data.Tables.Add(Dictionary("DictionaryLHS", "Status:Status:55", "Date:Date:75", "Number:Num:50", "Description:Description:140",
                "Payment:Payment:65", "Deposit:Deposit:65"));
            data.Tables.Add(Dictionary("DictionaryGridExpenses", "AccountGridComboBox:Account:140", "AmountGridTextBox:Amount:70",
                "MemoGridTextBox:Memo:110", "CustomerJobGridComboBox:Customer:Job:110", "BillableGridCheckBox:Billable:45", "ClassGridComboBox:Class:80"));
            table = NewTable("OLBData", "ID", "Status", "Date", "Number", "Description", "Payment", "Deposit", "Payee", "Memo",
                "QBLongName", "MatchingAccount", "TrnType");
            foreach (XElement row in DownloadedRows)
            {
                string strPayee = (string)row.Attribute("Payee") ?? "";
                decimal amount = Amount(row);
                string strStatus = "Unmatched";
                string strName = "";
                string strAccount = "";
                XElement rule = null, named = null;
                if (FindMatch(row) != null)
                {
                    strStatus = "Matched";
                }
                else if ((rule = FindRule(row)) != null)
                {
                    strStatus = "Renamed";
                    strName = (string)rule.Attribute("Name");
                    strAccount = (string)rule.Attribute("Account") ?? "";
                }
                else if ((named = m_Company.Elements("Name").FirstOrDefault(n => LongName(n).Equals(strPayee, StringComparison.OrdinalIgnoreCase))) != null)
                {
                    strName = LongName(named);
                }
                string strDescription = strName.Length > 0 ? strName : strPayee.Length > 0 ? strPayee : (string)row.Attribute("Memo") ?? "";
                table.Rows.Add((string)row.Attribute("ID"), strStatus, (string)row.Attribute("Date"), (string)row.Attribute("Number") ?? "",
                    strDescription, amount < 0 ? Text(-amount) : "", amount > 0 ? Text(amount) : "", strPayee, (string)row.Attribute("Memo") ?? "",
                    strName, strAccount, (string)row.Attribute("TrnType") ?? "");
            }
            data.Tables.Add(table);
            strSchema = data.GetXmlSchema();
            strXml = data.GetXml();
        }

        private static DataTable Dictionary(string strName, params string[] columns)
        {
            DataTable table = NewTable(strName, "Name", "Header", "Width", "Visible");
            foreach (string strColumn in columns)
            {
                int nFirst = strColumn.IndexOf(':');
                int nLast = strColumn.LastIndexOf(':');
                table.Rows.Add(strColumn.Substring(0, nFirst), strColumn.Substring(nFirst + 1, nLast - nFirst - 1), strColumn.Substring(nLast + 1), "true");
            }
            return table;
        }

        private XElement FindRow(string strID)
        {
            return DownloadedRows.FirstOrDefault(r => (string)r.Attribute("ID") == strID);
        }

        private static IEnumerable<string> IDs(string strXml)
        {
            return XElement.Parse(strXml).Descendants("ID").Select(e => e.Value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Answers one workflow command: data holds the request and receives the reply; 0 means
        /// done, otherwise the reply is the error's text.
        /// </summary>
        public int Execute(string strCmd, ref string data)
        {
            try
            {
                string strReply = Answer(strCmd, data ?? "");
                if (strReply == null)
                {
                    return 1;
                }
                data = strReply;
                return 0;
            }
            catch (HostError e)
            {
                Record(strCmd + " refused: " + e.Message);
                data = e.Message;
                return 2;
            }
        }

        private class HostError : Exception
        {
            public HostError(string strMessage) : base(strMessage) { }
        }

        private string Answer(string strCmd, string strRequest)
        {
            XElement row, match;
            switch (strCmd)
            {
                case "GetQBAccounts": return AccountsXml();
                case "GetQBNames": return NamesXml();
                case "GetQBClasses": return ClassesXml();
                case "GetAccountAssociationsForQBName": return AssociationsXml(strRequest);
                case "GetAccountNumberForQBName":
                    XElement name = FindName(strRequest);
                    return name == null ? null : (string)name.Attribute("AccountNumber") ?? "";
                case "GetQBAccountIsBalanceSheet":
                    XElement account = FindAccount(strRequest);
                    return account != null && BalanceSheetTypes.Contains((string)account.Attribute("Type")) ? "TRUE" : "FALSE";
                case "GetQBAccountSpecialType":
                    account = FindAccount(strRequest);
                    return account == null ? "" : (string)account.Attribute("SpecialType") ?? "";
                case "GetQBRetainedEarningsAccountName":
                    account = m_Company.Elements("Account").FirstOrDefault(a => (string)a.Attribute("SpecialType") == "RetainedEarnings");
                    return account == null ? "" : LongName(account);
                case "GetQBAccountNameForUncategorizedExpense": return UncategorizedAccount("Uncategorized Expenses", "Expense");
                case "GetQBAccountNameForUncategorizedIncome": return UncategorizedAccount("Uncategorized Income", "Income");
                case "GetFILogoPath": return Path.Combine(Folder, (string)m_Download.Attribute("Logo") ?? "");
                case "GetBankID": return (string)m_Download.Attribute("BankID") ?? "";
                case "GetAskBeforeCreatingPref": return GetPreference("AskBeforeCreating") ? "1" : "0";
                case "IsQBActivatingOLBWorkflowWnd": return "No";
                case "DidQBAccountsChange": return Changed("Accounts");
                case "DidQBNamesChange": return Changed("Names");
                case "DidQBClassesChange": return Changed("Classes");
                case "DidQBPreferencesChange": return Changed("Preferences");
                case "DidQBOpenARTransactionsChange": return Changed("OpenAR");
                case "DidQBOpenAPTransactionsChange": return Changed("OpenAP");
                case "ForceDataRefresh":
                    string strSchema, strXml;
                    GetWorkflowData(out strSchema, out strXml);
                    return strXml;
                case "GetQBDataForSelectedDownloadedTxnItem":
                    row = FindRow(strRequest);
                    match = row == null ? null : FindMatch(row);
                    return match == null ? null : MatchedXml(match);
                case "AcceptMatch":
                    AcceptMatch(strCmd, strRequest);
                    return "";
                case "AcceptMultipleMatches":
                    foreach (string strID in IDs(strRequest).ToList())
                    {
                        AcceptMatch(strCmd, strID);
                    }
                    return "";
                case "UnmatchDownloadedTransaction":
                    row = FindRow(strRequest);
                    if (row == null)
                    {
                        return null;
                    }
                    match = FindMatch(row);
                    row.SetAttributeValue("NotAMatch", "true");
                    Record(strCmd + " " + strRequest + ": not a match" + (match == null ? "" : " to " + Describe(match)) + ", now unmatched");
                    return "";
                case "DeleteDownloadedTransactions":
                    List<string> deleted = IDs(strRequest).Where(id => FindRow(id) != null).ToList();
                    foreach (string strID in deleted)
                    {
                        FindRow(strID).Remove();
                    }
                    Record(strCmd + " " + string.Join(", ", deleted) + ": taken off the list");
                    return "";
                case "CreateTransaction":
                case "CreateTransactionAddMultiple":
                case "CreateMultipleTransactions":
                case "CreateMultipleTransactionsAddMultiple":
                    foreach (XElement transaction in XElement.Parse(strRequest).Elements("OLBTransaction"))
                    {
                        CreateTransaction(strCmd, transaction);
                    }
                    return "";
                case "UpdateTransaction":
                    foreach (XElement transaction in XElement.Parse(strRequest).Elements("OLBTransaction"))
                    {
                        UpdateMatched(strCmd, transaction);
                    }
                    return "";
                case "AcceptManualMatch":
                case "UpdateManualMatchTransaction":
                    AcceptManualMatch(strCmd, XElement.Parse(strRequest));
                    return "";
                case "ReadQBRegisterTransactions": return RegisterXml(XElement.Parse(strRequest));
                case "GetQBOpenAPTransactions": return OpenItemsXml("Bill", strRequest);
                case "GetQBOpenARTransactions": return OpenItemsXml("Invoice", strRequest);
                case "RunQBAddNewQBAccount": return AddListItem(strCmd, "Account", strRequest, "Accounts");
                case "RunQBAddNewQBName": return AddListItem(strCmd, "Name", strRequest, "Names");
                case "RunQBAddNewQBClass": return AddListItem(strCmd, "Class", strRequest, "Classes");
                case "OnUIClose":
                    RunHostWindow(strCmd);
                    return "";
                case "SetRHSGridRowActiveState":
                    GridRowActive = strRequest == "Yes";
                    return "";
                case "OpenPrefilledQBForm":
                    // The host's own form, saved by the user as it was filled.
                    foreach (XElement transaction in XElement.Parse(strRequest).Descendants("OLBTransaction"))
                    {
                        CreateTransaction(strCmd, transaction);
                    }
                    TransactionsChanged?.Invoke();
                    return "";
                default:
                    Record(strCmd + (strRequest.Length > 0 ? " " + strRequest : ""));
                    return "";
            }
        }

        private string Changed(string strList)
        {
            return m_ChangedLists.Remove(strList) ? "Yes" : "No";
        }

        private string MatchedXml(XElement match)
        {
            List<XElement> lines = match.Elements("Line").ToList();
            decimal amount = Amount(match);
            string strAccount = lines.Count > 1 ? "-split-" : lines.Count == 1 ? (string)lines[0].Attribute("Account") : "";
            string strName = (string)match.Attribute("Name") ?? "";
            return new XElement("MatchedTxn",
                new XElement("Date", (string)match.Attribute("Date")), new XElement("Number", (string)match.Attribute("Number") ?? ""),
                new XElement("Name", strName), new XElement("LongName", strName),
                new XElement("PaymentAmount", amount < 0 ? Text(-amount) : ""), new XElement("DepositAmount", amount > 0 ? Text(amount) : ""),
                new XElement("Account", strAccount), new XElement("AccountLongName", strAccount),
                new XElement("Memo", (string)match.Attribute("Memo") ?? ""), new XElement("TransactionType", (string)match.Attribute("Type"))).ToString();
        }

        /// <summary>
        /// A register transaction as the host's lines tell it: id, type, date, number, name,
        /// signed amount, memo and its split lines.
        /// </summary>
        private static string Describe(XElement txn)
        {
            string strNumber = (string)txn.Attribute("Number") ?? "";
            string strMemo = (string)txn.Attribute("Memo") ?? "";
            string strText = (string)txn.Attribute("ID") + " " + (string)txn.Attribute("Type") + " " + (string)txn.Attribute("Date")
                + (strNumber.Length > 0 ? " #" + strNumber : "") + " " + ((string)txn.Attribute("Name") ?? "") + " " + (string)txn.Attribute("Amount")
                + (strMemo.Length > 0 ? " \"" + strMemo + "\"" : "");
            List<string> lines = txn.Elements("Line").Select(l => string.Join(" ", new[] { (string)l.Attribute("Account"), (string)l.Attribute("Amount"),
                (string)l.Attribute("Name"), (string)l.Attribute("Class"), l.Attribute("Pays") == null ? "" : "pays " + (string)l.Attribute("Pays") }
                .Where(v => !string.IsNullOrEmpty(v)))).ToList();
            return strText + (lines.Count > 0 ? " [" + string.Join("; ", lines) + "]" : "");
        }

        /// <summary>
        /// Clears the register transaction a row matches and takes the row off the list.
        /// </summary>
        private void AcceptMatch(string strCmd, string strID)
        {
            XElement row = FindRow(strID);
            XElement match = row == null ? null : FindMatch(row);
            if (match == null)
            {
                throw new HostError("RECORD_DELETED: The transaction matched to this downloaded transaction no longer exists.");
            }
            match.SetAttributeValue("Cleared", "true");
            match.SetAttributeValue("DownloadID", strID);
            row.Remove();
            Record(strCmd + " " + strID + ": cleared " + Describe(match));
        }

        private void UpdateMatched(string strCmd, XElement transaction)
        {
            string strID = (string)transaction.Element("OLBTxnID");
            XElement row = FindRow(strID);
            XElement match = row == null ? null : FindMatch(row);
            if (match == null)
            {
                throw new HostError("RECORD_CHANGED: The matched transaction was changed by another user.");
            }
            match.SetAttributeValue("Memo", (string)transaction.Element("Memo"));
            if (!string.IsNullOrEmpty((string)transaction.Element("Name")))
            {
                match.SetAttributeValue("Name", (string)transaction.Element("Name"));
            }
            AcceptMatch(strCmd, strID);
        }

        private void AcceptManualMatch(string strCmd, XElement manualMatch)
        {
            string strID = (string)manualMatch.Element("OLBTxnID");
            XElement row = FindRow(strID);
            if (row == null)
            {
                throw new HostError("RECORD_DELETED: The downloaded transaction no longer exists.");
            }
            foreach (string strTxnID in manualMatch.Elements("TxnID").Select(e => e.Value))
            {
                XElement txn = RegisterTransactions.FirstOrDefault(t => (string)t.Attribute("ID") == strTxnID);
                if (txn == null)
                {
                    throw new HostError("RECORD_DELETED: A register transaction chosen no longer exists.");
                }
                txn.SetAttributeValue("Cleared", "true");
                txn.SetAttributeValue("DownloadID", strID);
                Record(strCmd + " " + strID + ": cleared " + Describe(txn));
            }
            row.Remove();
        }

        /// <summary>
        /// Records a transaction the workflow created for a downloaded row in the account's
        /// register, with the date and amount the pane sent (on the row's side of the account) and
        /// its split lines; bills and invoices it pays are paid down, undeposited payments it takes
        /// in are deposited, and a payee renamed by the user becomes a rule.
        /// </summary>
        private void CreateTransaction(string strCmd, XElement transaction)
        {
            string strID = (string)transaction.Element("OLBTxnID");
            XElement row = FindRow(strID);
            if (row == null)
            {
                throw new HostError("RECORD_DELETED: The downloaded transaction no longer exists.");
            }
            string strDate = (string)transaction.Element("Date") ?? "";
            string strAmount = (string)transaction.Element("Amount") ?? "";
            decimal amount = strAmount.Length == 0 ? Amount(row) : Math.Sign(Amount(row)) * decimal.Parse(strAmount, NumberStyles.Number, CultureInfo.InvariantCulture);
            string strName = (string)transaction.Element("Name") ?? "";
            XElement special = transaction.Element("SpecialInstructions");
            XElement txn = new XElement("Txn", new XAttribute("ID", "R" + (1000 + m_nNextID++)), new XAttribute("Account", AccountName),
                new XAttribute("Type", (string)transaction.Element("Type")), new XAttribute("Date", strDate.Length > 0 ? strDate : (string)row.Attribute("Date")),
                new XAttribute("Number", (string)transaction.Element("Number") ?? ""), new XAttribute("Name", strName),
                new XAttribute("Amount", Text(amount)), new XAttribute("Memo", (string)transaction.Element("Memo") ?? ""),
                new XAttribute("Cleared", "true"), new XAttribute("DownloadID", strID));
            foreach (XElement line in transaction.Elements("Line"))
            {
                string strAccount = (string)line.Element("Account") ?? "";
                string strRecNum = (string)line.Element("RecNum") ?? "";
                if (strRecNum.Length > 0)
                {
                    PayDown(strRecNum, decimal.Parse((string)line.Element("Payment"), CultureInfo.InvariantCulture));
                }
                else if (strAccount.Length == 0)
                {
                    // Asked for by the pane, or, where the company does not require accounts, by the side of the line.
                    bool bIncome = (string)special?.Element("UseUncategorizedIncomeAccount") == "TRUE";
                    bool bExpense = (string)special?.Element("UseUncategorizedExpenseAccount") == "TRUE";
                    if (!bIncome && !bExpense && !GetPreference("RequireAccounts"))
                    {
                        bIncome = amount > 0;
                        bExpense = !bIncome;
                    }
                    strAccount = bIncome ? UncategorizedAccount("Uncategorized Income", "Income")
                        : bExpense ? UncategorizedAccount("Uncategorized Expenses", "Expense") : "";
                    strAccount = strAccount.Replace("::::CREATED", "");
                }
                else if (FindAccount(strAccount) == null)
                {
                    throw new HostError("The account \"" + strAccount + "\" is not in the account list.");
                }
                txn.Add(new XElement("Line", new XAttribute("Account", strAccount), new XAttribute("Amount", (string)line.Element("Amount")),
                    new XAttribute("Memo", (string)line.Element("Memo") ?? ""), new XAttribute("Name", (string)line.Element("Name") ?? ""),
                    new XAttribute("Class", (string)line.Element("Class") ?? ""), new XAttribute("Billable", (string)line.Element("Billable") ?? "False"),
                    strRecNum.Length > 0 ? new XAttribute("Pays", strRecNum) : null));
            }
            m_Company.Add(txn);
            if (strName.Length > 0 && FindName(strName) == null)
            {
                m_Company.Add(new XElement("Name", new XAttribute("Name", strName), new XAttribute("Type", "Other")));
                m_ChangedLists.Add("Names");
            }
            string strRenamed = (string)transaction.Element("RenamedPayee") ?? "";
            string strDownloaded = (string)transaction.Element("DownloadedPayee") ?? "";
            if (strRenamed.Length > 0 && strDownloaded.Length > 0 && strRenamed != strDownloaded && FindRule(row) == null)
            {
                m_Company.Add(new XElement("Rule", new XAttribute("Contains", strDownloaded), new XAttribute("Name", strRenamed)));
            }
            row.Remove();
            Record(strCmd + " " + strID + ": wrote " + Describe(txn));
        }

        private void PayDown(string strTxnID, decimal payment)
        {
            XElement item = RegisterTransactions.FirstOrDefault(t => (string)t.Attribute("ID") == strTxnID);
            if (item == null)
            {
                throw new HostError("RECORD_DELETED: A bill or payment chosen no longer exists.");
            }
            if (item.Attribute("Open") != null)
            {
                item.SetAttributeValue("Open", Text(Amount(item, "Open") - payment));
                m_ChangedLists.Add((string)item.Attribute("Type") == "Bill" ? "OpenAP" : "OpenAR");
            }
            else
            {
                item.SetAttributeValue("Deposited", "true");
            }
        }

        private string RegisterXml(XElement filter)
        {
            DataTable table = NewTable("RegisterTxn", "ID", "Date", "Number", "Name", "Type", "Amount");
            IEnumerable<XElement> transactions;
            if ((string)filter.Element("SpecialType") == "UndepositedFunds")
            {
                XElement undeposited = m_Company.Elements("Account").FirstOrDefault(a => (string)a.Attribute("SpecialType") == "UndepositedFunds");
                transactions = RegisterTransactions.Where(t => undeposited != null && (string)t.Attribute("Account") == LongName(undeposited)
                    && (string)t.Attribute("Deposited") != "true");
            }
            else
            {
                bool bMoneyIn = (string)filter.Element("MoneyIn") == "true";
                string strAmount = (string)filter.Element("Amount");
                DateTime date = OlbDate((string)filter.Element("Date"));
                transactions = RegisterTransactions.Where(t => (string)t.Attribute("Account") == (string)filter.Element("Account")
                    && (string)t.Attribute("Cleared") != "true" && (Amount(t) > 0) == bMoneyIn
                    && ((string)filter.Element("ThirtyDays") != "true" || Math.Abs((Date(t) - date).TotalDays) <= 30)
                    && (string.IsNullOrEmpty(strAmount) || Math.Abs(Amount(t)) == decimal.Parse(strAmount, CultureInfo.InvariantCulture)));
            }
            foreach (XElement txn in transactions)
            {
                table.Rows.Add((string)txn.Attribute("ID"), (string)txn.Attribute("Date"), (string)txn.Attribute("Number") ?? "",
                    (string)txn.Attribute("Name") ?? "", (string)txn.Attribute("Type"), Text(Math.Abs(Amount(txn))));
            }
            return ToXml(table);
        }

        private static DateTime OlbDate(string strDate)
        {
            DateTime date;
            return DateTime.TryParseExact(strDate ?? "", "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.Today;
        }

        private string OpenItemsXml(string strType, string strName)
        {
            DataTable table = NewTable("Open" + strType, "ID", "Date", "Number", "Name", "Amount");
            foreach (XElement item in RegisterTransactions.Where(t => (string)t.Attribute("Type") == strType && Amount(t, "Open") > 0
                && (strName.Length == 0 || (string)t.Attribute("Name") == strName)))
            {
                table.Rows.Add((string)item.Attribute("ID"), (string)item.Attribute("Date"), (string)item.Attribute("Number") ?? "",
                    (string)item.Attribute("Name"), Text(Amount(item, "Open")));
            }
            return ToXml(table);
        }

        public bool HasListItem(string strElement, string strLongName)
        {
            return m_Company.Elements(strElement).Any(e => LongName(e) == strLongName);
        }

        /// <summary>
        /// The host's New dialog for a list, offering the request's Type first: adds the entry
        /// the user gives (without a dialog, the request's Name, Type and Parent) to its list,
        /// tells the workflow and answers its long name; nothing when the user cancelled.
        /// </summary>
        private string AddListItem(string strCmd, string strElement, string strRequest, string strList)
        {
            XElement request = XElement.Parse(strRequest);
            string[] entry = { (string)request.Element("Name") ?? "", (string)request.Element("Type") ?? "" };
            if (NewListItemDialog != null && (entry = NewListItemDialog(strElement, entry[1])) == null)
            {
                Record(strCmd + ": cancelled");
                return null;
            }
            XElement item = new XElement(strElement, new XAttribute("Name", entry[0]));
            if (entry[1].Length > 0)
            {
                item.SetAttributeValue("Type", entry[1]);
            }
            if (!string.IsNullOrEmpty((string)request.Element("Parent")))
            {
                item.SetAttributeValue("Parent", (string)request.Element("Parent"));
            }
            m_Company.Add(item);
            m_ChangedLists.Add(strList);
            Record(strCmd + ": added " + LongName(item) + (entry[1].Length > 0 ? " (" + entry[1] + ")" : "") + " to the " + strList.ToLowerInvariant());
            ListChanged?.Invoke(strList);
            return LongName(item);
        }

        #endregion
    }
}
