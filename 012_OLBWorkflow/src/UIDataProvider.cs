/*
 * Parses the schema and XML the host pushes into a DataSet and exposes its OLBData rows through
 * two BindingSources; it also reads single values from the pushed one-row tables. The company's
 * accounts, names and classes are fetched lazily through ProxyQBOLB commands. Each XML answer is
 * parsed into a table, cached, and bound to list views, with an Add New entry first in the plain
 * lists. GetTransactionType classifies a downloaded row from the online account's type, the side
 * the amount is on and the bank's code, and the controller picks panes from that result. Until
 * LoadData runs, rows, counts and values come back empty, zero or null.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace OLB_Workflow
{
    /// <summary>
    /// The host's data as the window binds to it: the downloaded rows, the online banking account
    /// and the preferences that the host pushes (a DataSet schema and its XML), and the company's
    /// accounts, names and classes that it fetches through the host's commands.
    /// </summary>
    public class UIDataProvider
    {
        /// <summary>
        /// Shown, and stored as Name and LongName, in the first row that WithAddNew puts in the
        /// accounts and payees lists.
        /// </summary>
        public const string strAddNewLongName = "<Add New>";
        /// <summary>
        /// The table of downloaded rows within the pushed DataSet; every row lookup and count reads
        /// it.
        /// </summary>
        private const string strTableOLBData = "OLBData";

        private readonly ProxyQBOLB m_ProxyQBOLB = new ProxyQBOLB();
        /// <summary>
        /// Starts as an empty DataSet rather than null, so lookups before the first load find no
        /// table and return empty results.
        /// </summary>
        private DataSet m_WorkflowData = new DataSet();
        /// <summary>
        /// A second, XPath view of the same pushed XML, used for the dictionary nodes read as raw
        /// XML rather than as tables. It is null until LoadData runs.
        /// </summary>
        private XPathNavigator m_WorkflowXml;
        /// <summary>
        /// The two bindings sit over separate DataViews of the same rows, so a filter or sort set
        /// on one leaves the other untouched.
        /// </summary>
        private readonly BindingSource m_OLBDataBinding = new BindingSource();
        private readonly BindingSource m_OLBDataUnFilteredBinding = new BindingSource();
        private readonly BindingSource m_QBAccountsBinding = new BindingSource();
        /// <summary>
        /// Split bindings list the entries without the Add New row; the plain bindings have it
        /// first.
        /// </summary>
        private readonly BindingSource m_QBAccountsSplitBinding = new BindingSource();
        private readonly BindingSource m_QBPayeesBinding = new BindingSource();
        private readonly BindingSource m_QBPayeesSplitBinding = new BindingSource();
        private readonly BindingSource m_QBVendorsBinding = new BindingSource();
        private readonly BindingSource m_QBClassesSplitBinding = new BindingSource();
        /// <summary>
        /// Cached lists. Null means not fetched yet or the last fetch failed, and in either case
        /// the next Get fetches again.
        /// </summary>
        private DataTable m_QBAccounts;
        private DataTable m_QBNames;

        /// <summary>
        /// Set when one of the host's lists could not be read, which happens when a name holds a
        /// character that XML cannot carry.
        /// </summary>
        public bool m_bNonPrintableCharactersDetected;

        public void LoadData(string strSchema, string strXMLData)
        {
            DataSet data = new DataSet();
            // The schema is read first so the columns get its types. The data is then read with
            // IgnoreSchema, so an inline schema in the XML cannot change them.
            data.ReadXmlSchema(new StringReader(strSchema));
            data.ReadXml(new StringReader(strXMLData), XmlReadMode.IgnoreSchema);
            // Replaced only after both DataSet reads succeed, so malformed XML throws and the
            // previous rows stay.
            m_WorkflowData = data;
            m_WorkflowXml = new XPathDocument(new StringReader(strXMLData)).CreateNavigator();
            DataTable rows = data.Tables[strTableOLBData];
            // Fresh views on every load point both bindings at the new table.
            m_OLBDataBinding.DataSource = new DataView(rows);
            m_OLBDataUnFilteredBinding.DataSource = new DataView(rows);
        }

        public BindingSource GetOLBDataBinding() { return m_OLBDataBinding; }
        public BindingSource GetOLBDataUnFilteredBinding() { return m_OLBDataUnFilteredBinding; }

        /// <summary>
        /// A value of the single row of one of the pushed tables (QBAccount, Preferences), or ""
        /// when the host sent none.
        /// </summary>
        public string GetWorkflowValue(string strTable, string strColumn)
        {
            DataTable table = m_WorkflowData.Tables[strTable];
            if (table == null || table.Rows.Count == 0 || !table.Columns.Contains(strColumn))
            {
                return "";
            }
            // Only row 0 is read. A DBNull cell prints as "", the same as a missing table or
            // column, so callers treat all of these as unset.
            return table.Rows[0][strColumn].ToString();
        }

        public bool IsPreferenceOn(string strPreference)
        {
            // The comparison ignores case: "True" or "TRUE" turns a preference on, while "1",
            // "yes" or a missing value leaves it off.
            return "true".Equals(GetWorkflowValue("Preferences", strPreference), StringComparison.OrdinalIgnoreCase);
        }

        public bool IsUseClassTrackingPreferenceOn()
        {
            return IsPreferenceOn("UseClassTracking");
        }

        public XPathNodeIterator GetXMLNodeIteratorDictionaryGridExpenses()
        {
            // Null before the first load. Otherwise it gives an iterator over that element under
            // the root, which is empty when the host sent none.
            return m_WorkflowXml == null ? null : m_WorkflowXml.Select("/*/DictionaryGridExpenses");
        }

        public XPathNodeIterator GetXMLNodeIteratorDictionaryLHS()
        {
            return m_WorkflowXml == null ? null : m_WorkflowXml.Select("/*/DictionaryLHS");
        }

        private int CountStatus(string strStatus)
        {
            DataTable rows = m_WorkflowData.Tables[strTableOLBData];
            // Builds a filter such as Status = 'Matched' from the status constants callers pass.
            // With no rows table the count is 0.
            return rows == null ? 0 : rows.Select(UIData.strLHSDataColumnNameStatus + " = '" + strStatus + "'").Length;
        }

        public int GetMatchedCount() { return CountStatus(UIData.strStatusTypeMatched); }
        public int GetUnmatchedCount() { return CountStatus(UIData.strStatusTypeUnmatched); }
        public int GetAutoFilledCount() { return CountStatus(UIData.strStatusTypeRenamed); }

        public bool IsMatched(DataRow row) { return row[UIData.strLHSDataColumnNameStatus].ToString() == UIData.strStatusTypeMatched; }
        public bool IsPreFill(DataRow row) { return row[UIData.strLHSDataColumnNameStatus].ToString() == UIData.strStatusTypeRenamed; }
        /// <summary>
        /// Money in means a non-empty Deposit cell; a DBNull Deposit prints as "" and counts as
        /// money out.
        /// </summary>
        public bool IsMoneyIn(DataRow row) { return row[UIData.strLHSDataColumnNameDeposit].ToString().Length > 0; }

        public DataRow FindRow(string strOLBTxnID)
        {
            DataTable rows = m_WorkflowData.Tables[strTableOLBData];
            if (rows == null)
            {
                return null;
            }
            // Single quotes in the ID are doubled, so an ID A'1 becomes the literal 'A''1' in the
            // filter. Only the first match is returned, and null when there is none.
            DataRow[] found = rows.Select(UIData.GetDownloadedPayeeIDColumnName() + " = '" + strOLBTxnID.Replace("'", "''") + "'");
            return found.Length == 0 ? null : found[0];
        }

        /// <summary>
        /// What a row becomes, from the kind of the online banking account, the side the money is
        /// on and the bank's own transaction type: on a credit card a bank PAYMENT is the card's
        /// payment; on a bank account an XFER is a transfer and a PAYMENT pays a bill.
        /// </summary>
        public TxnType GetTransactionType(DataRow row, string strQBAccountType)
        {
            bool bMoneyIn = IsMoneyIn(row);
            // Upper-cased, so payment or Payment match as well. A table without the column gives
            // "", which matches neither PAYMENT nor XFER.
            string strBankType = row.Table.Columns.Contains(UIData.strLHSDataColumnNameBankTransactionType)
                ? row[UIData.strLHSDataColumnNameBankTransactionType].ToString().ToUpperInvariant() : "";
            // Example: a credit card row with Deposit 25.00 and code payment becomes MICCPayment.
            // The same row on a bank account takes the default branch and becomes MIDeposit,
            // because a deposit there ignores PAYMENT.
            switch (strQBAccountType)
            {
                case UIData.strAccountTypeCreditCard:
                    // On a card, any money out is a charge, whatever the bank code says.
                    if (!bMoneyIn)
                    {
                        return TxnType.MOCCCharge;
                    }
                    return strBankType == "PAYMENT" ? TxnType.MICCPayment : TxnType.MOCCCredit;
                case UIData.strAccountTypeOtherCurrentLiability:
                // Long Term Liability has no UIData constant and is matched by its literal text.
                case "Long Term Liability":
                    return bMoneyIn ? TxnType.MILiability : TxnType.MOLiability;
                default:
                    // XFER is checked before the money side, so it takes precedence over the
                    // deposit and payment cases.
                    if (strBankType == "XFER")
                    {
                        return bMoneyIn ? TxnType.MITranfser : TxnType.MOTransfer;
                    }
                    if (bMoneyIn)
                    {
                        return TxnType.MIDeposit;
                    }
                    return strBankType == "PAYMENT" ? TxnType.MOBillPayment : TxnType.MOPayment;
            }
        }

        public TxnType GetUnmatchedTransactionTypeForUnboundDataGridViewRow(DataGridViewRow row, string strQBAccountType)
        {
            // Reads the downloaded-ID cell of the unbound row. A null value, or an ID no longer
            // among the rows, gives TxnType.None.
            object id = row.Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value;
            DataRow dataRow = id == null ? null : FindRow(id.ToString());
            return dataRow == null ? TxnType.None : GetAddMultipleTransactionType(dataRow, strQBAccountType);
        }

        /// <summary>
        /// Add Multiple's grid holds a payee and an account and no bills to apply, so a row that
        /// would pay a bill is recorded there as the check its grid holds.
        /// </summary>
        public TxnType GetAddMultipleTransactionType(DataRow row, string strQBAccountType)
        {
            // Example: a bank withdrawal with code PAYMENT classifies as MOBillPayment and comes
            // out as MOPayment. Every other type passes through unchanged.
            TxnType txnType = GetTransactionType(row, strQBAccountType);
            return txnType == TxnType.MOBillPayment ? TxnType.MOPayment : txnType;
        }

        /// <summary>
        /// Reads one of the host's lists; a list that cannot be read marks the non-printable
        /// characters case and gives null.
        /// </summary>
        private DataTable FetchList(ProxyCommand command)
        {
            // The request slot is empty; on success the command leaves its XML answer in slot 0.
            string[] strArray = { "" };
            try
            {
                // A false return gives null without setting the flag, so only a parse failure
                // reports non-printable characters.
                if (!command(ref strArray))
                {
                    return null;
                }
                DataSet list = new DataSet();
                list.ReadXml(new StringReader(strArray[0]));
                // Only the first table of the answer is used.
                return list.Tables[0];
            }
            catch (XmlException)
            {
                // Only XmlException is caught and taken as the non-printable characters case;
                // other exceptions propagate to the caller.
                m_bNonPrintableCharactersDetected = true;
                return null;
            }
        }

        /// <summary>
        /// A list offers "add new" first, then the company's entries.
        /// </summary>
        private static DataTable WithAddNew(DataTable table)
        {
            // Clone copies the columns but no rows, so the Add New row can go in first. The table
            // must have Name, LongName and Type columns.
            DataTable copy = table.Clone();
            DataRow addNew = copy.NewRow();
            addNew["Name"] = strAddNewLongName;
            addNew["LongName"] = strAddNewLongName;
            addNew["Type"] = "AddNew";
            copy.Rows.Add(addNew);
            foreach (DataRow row in table.Rows)
            {
                // ImportRow copies each row into the new table, so the cached table itself never
                // gets the Add New entry.
                copy.ImportRow(row);
            }
            return copy;
        }

        public DataTable GetQBAccounts()
        {
            if (m_QBAccounts == null)
            {
                RefreshQBAccountsDataBinding();
            }
            return m_QBAccounts;
        }

        public void RefreshQBAccountsDataBinding()
        {
            DataTable accounts = FetchList(m_ProxyQBOLB.GetQBAccounts);
            // Stored even when null, so the next GetQBAccounts retries a failed fetch. When a
            // fetch fails, the bindings keep their previous source.
            m_QBAccounts = accounts;
            if (accounts != null)
            {
                m_QBAccountsBinding.DataSource = new DataView(WithAddNew(accounts));
                m_QBAccountsSplitBinding.DataSource = new DataView(accounts);
            }
        }

        public DataTable GetQBNames()
        {
            if (m_QBNames == null)
            {
                RefreshQBNamesDataBinding();
            }
            return m_QBNames;
        }

        public void RefreshQBNamesDataBinding()
        {
            DataTable names = FetchList(m_ProxyQBOLB.GetQBNames);
            m_QBNames = names;
            if (names != null)
            {
                m_QBPayeesBinding.DataSource = new DataView(WithAddNew(names));
                m_QBPayeesSplitBinding.DataSource = new DataView(names);
                // The vendors view shows only names whose Type is Vendor, with no Add New entry.
                m_QBVendorsBinding.DataSource = new DataView(names, "Type = '" + UIData.strQBNameTypeVendor + "'", "", DataViewRowState.CurrentRows);
            }
        }

        public void RefreshQBClassesDataBinding()
        {
            // Classes have no cached table; the binding's DataSource serves as the fetched marker.
            // A failed fetch leaves it null, so the next GetQBClassesSplitTableDataBinding
            // retries.
            DataTable classes = FetchList(m_ProxyQBOLB.GetQBClasses);
            if (classes != null)
            {
                m_QBClassesSplitBinding.DataSource = new DataView(classes);
            }
        }

        /// <summary>
        /// Each binding getter first makes sure its list was fetched, so the binding is filled
        /// whenever the fetch succeeds.
        /// </summary>
        public BindingSource GetQBAccountsDataBinding() { GetQBAccounts(); return m_QBAccountsBinding; }
        public BindingSource GetQBAccountsSplitTableDataBinding() { GetQBAccounts(); return m_QBAccountsSplitBinding; }
        public BindingSource GetQBPayeesDataBinding() { GetQBNames(); return m_QBPayeesBinding; }
        public BindingSource GetQBPayeesSplitTableDataBinding() { GetQBNames(); return m_QBPayeesSplitBinding; }
        public BindingSource GetQBVendorsDataBinding() { GetQBNames(); return m_QBVendorsBinding; }

        public BindingSource GetQBClassesSplitTableDataBinding()
        {
            if (m_QBClassesSplitBinding.DataSource == null)
            {
                RefreshQBClassesDataBinding();
            }
            return m_QBClassesSplitBinding;
        }

        /// <summary>
        /// Every list displays the same long-name column.
        /// </summary>
        public string GetQBAccountsDisplayMember() { return PelbeTec.OLBUIUtility.GetDataSourceColumnLongName(); }
        public string GetQBAccountsSplitDisplayMember() { return PelbeTec.OLBUIUtility.GetDataSourceColumnLongName(); }
        public string GetQBPayeesDisplayMember() { return PelbeTec.OLBUIUtility.GetDataSourceColumnLongName(); }
        public string GetQBPayeesSplitDisplayMember() { return PelbeTec.OLBUIUtility.GetDataSourceColumnLongName(); }
        public string GetQBClassesSplitDisplayMember() { return PelbeTec.OLBUIUtility.GetDataSourceColumnLongName(); }

        public string GetQBClassesColumnName()
        {
            return "ClassGridComboBox";
        }
    }
}
