/*
 * Drives the workflow window. Each host push is loaded into a UIDataProvider, the WinForms window
 * is created on the first load, and each selected row is mapped through its transaction type to a
 * named right-hand pane and a family of alternative options. Panes are created on demand and
 * reused by name. DisplayPane runs each pane through Clear, Initialize, Fill and Show under the
 * window's initializing flag, then lays out the option radios. Host requests go through ProxyQBOLB
 * with a one-slot string array that carries the request in and the answer out. Account
 * associations are cached until the next load or a change to accounts or names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using OLB_Workflow.WPF.Model;

namespace OLB_Workflow
{
    /// <summary>
    /// A ProxyQBOLB command that takes one string and answers in its place.
    /// </summary>
    internal delegate bool ProxyCommand(ref string[] strArray);

    /// <summary>
    /// The heart of the workflow: keeps the host's data, creates the window, picks the right-hand
    /// pane for the selected downloaded row and for the option the user chose, and passes what
    /// the panes and the WPF model ask of the host to it through ProxyQBOLB.
    /// </summary>
    public class UIMasterContorller
    {
        /// <summary>
        /// The other options offered for each kind of row: the radio texts, and the pane each
        /// radio opens (a Resource pane name), by radio number from 1.
        /// </summary>
        private class OptionFamily
        {
            /// <summary>
            /// Parallel arrays: radio n shows Texts[n-1] and opens Panes[n-1]. ApplyOptions only
            /// ever shows radios 1 to 3.
            /// </summary>
            public string[] Texts;
            public string[] Panes;
        }

        /// <summary>
        /// The match option comes last in every family, so its radio number varies: 3 for money out
        /// and credit card payment, 2 for the others.
        /// </summary>
        private static readonly string strMatch = "Match to an existing FenriVex transaction";
        private static readonly OptionFamily m_MoneyOut = new OptionFamily
        {
            Texts = new[] { "Record an expense (check or payment)", "Select an open bill to pay in FenriVex", strMatch },
            Panes = new[] { Resource.StrExpense, Resource.StrPayQBBill, Resource.StrFindAMatchMoneyOut },
        };
        private static readonly OptionFamily m_MoneyIn = new OptionFamily
        {
            Texts = new[] { "Record a deposit in FenriVex", strMatch },
            Panes = new[] { Resource.StrDeposit, Resource.StrFindAMatchMoneyIn },
        };
        private static readonly OptionFamily m_CreditCardCharge = new OptionFamily
        {
            Texts = new[] { "Record a credit card charge in FenriVex", strMatch },
            Panes = new[] { Resource.StrCreditCardCharge, Resource.StrFindAMatchMoneyOut },
        };
        private static readonly OptionFamily m_CreditCardPayment = new OptionFamily
        {
            Texts = new[] { "Record a credit card credit in FenriVex", "Record a credit card payment in FenriVex", strMatch },
            Panes = new[] { Resource.StrCreditCardCredit, Resource.StrCreditCardPayment, Resource.StrFindAMatchMoneyIn },
        };
        private static readonly OptionFamily m_LiabilityIn = new OptionFamily
        {
            Texts = new[] { "Record a payment to this liability", strMatch },
            Panes = new[] { Resource.StrJournalMoneyIn, Resource.StrFindAMatchMoneyIn },
        };
        private static readonly OptionFamily m_LiabilityOut = new OptionFamily
        {
            Texts = new[] { "Record a charge to this liability", strMatch },
            Panes = new[] { Resource.StrJournalMoneyOut, Resource.StrFindAMatchMoneyOut },
        };

        public UICtrl_OLBWorkflow m_UICtrl_OLBWorkflow;
        /// <summary>
        /// Set once the non-printable characters message has been shown, which keeps it to one
        /// showing while the flag stays set.
        /// </summary>
        public bool m_flagDisplaySpecialCharMessage;

        private readonly bool m_bWpf;
        private readonly ProxyQBOLB m_ProxyQBOLB = new ProxyQBOLB();
        private readonly UIDataProvider m_DataProvider = new UIDataProvider();
        /// <summary>
        /// One pane per pane name, created on first use and reused until the window is unloaded.
        /// </summary>
        private readonly Dictionary<string, IRightHandSideUI> m_Panes = new Dictionary<string, IRightHandSideUI>();
        /// <summary>
        /// Association answers by payee name, cleared on each load and whenever accounts or names
        /// change.
        /// </summary>
        private readonly Dictionary<string, DataTable> m_AccountAssociations = new Dictionary<string, DataTable>();
        /// <summary>
        /// The last schema the host pushed, reused when a forced refresh returns only XML.
        /// </summary>
        private string m_strSchema = "";
        private bool m_bLoaded;
        private IRightHandSideUI m_CurrentRHS;
        private OptionFamily m_CurrentFamily;
        private bool m_bOptionsShown;
        /// <summary>
        /// True means the next row takes the panel's shown state from the saved setting and checks
        /// the radio of the pane it opens. False means m_bOptionsShown and m_nOptionSelection carry
        /// over. m_nOptionSelection counts radios from 1, with 0 for none.
        /// </summary>
        private bool m_bOptionsDefault = true;
        private int m_nOptionSelection;
        private bool m_bOneTimeMessageShown;
        private UICtrl_AddMultiple m_UICtrl_AddMultiple;

        /// <summary>
        /// The parameterless form runs in WinForms mode.
        /// </summary>
        public UIMasterContorller()
            : this(false)
        {
        }

        public UIMasterContorller(bool bWpf)
        {
            m_bWpf = bWpf;
        }

        #region Start, data and notifications from the host

        public IntPtr RunOLB_Workflow(string strSchema, string strXMLData, long nVal)
        {
            // LoadData creates the window on the first call, so its Handle exists by the time it
            // is returned.
            LoadData(strSchema, strXMLData);
            return m_UICtrl_OLBWorkflow.Handle;
        }

        public IntPtr RunAddMultiple(string strSchema, string strXMLData, long nVal)
        {
            LoadData(strSchema, strXMLData);
            // Each call builds a new Add Multiple control over the main window and the same
            // provider.
            m_UICtrl_AddMultiple = new UICtrl_AddMultiple(m_UICtrl_OLBWorkflow, m_DataProvider);
            return m_UICtrl_AddMultiple.Handle;
        }

        /// <summary>
        /// The first load creates the window (hidden behind the WPF view in WPF mode); later loads
        /// refresh what it shows.
        /// </summary>
        public void LoadData(string strSchema, string strXMLData)
        {
            m_strSchema = strSchema;
            m_DataProvider.LoadData(strSchema, strXMLData);
            // Reads the account's long name from the table the provider has just loaded, so this
            // line must follow the provider's load.
            PelbeTec.OLBUIUtility.SetThisAccountLongName(FindQBAccountLongName());
            // Cached associations are dropped so they are requested again once new data arrives.
            m_AccountAssociations.Clear();
            if (m_UICtrl_OLBWorkflow == null)
            {
                m_UICtrl_OLBWorkflow = new UICtrl_OLBWorkflow(this, m_DataProvider);
                m_UICtrl_OLBWorkflow.m_bIsWpf = m_bWpf;
            }
            else
            {
                // On later loads the existing window only refreshes its left-hand list.
                m_UICtrl_OLBWorkflow.RefreshLHS();
            }
        }

        public void SetOLBWorkflowLoadedState(bool bLoaded)
        {
            m_bLoaded = bLoaded;
        }

        public bool IsOLBWorkflowLoaded()
        {
            return m_bLoaded;
        }

        public void HandleNotification(string strSchema, string strXMLData)
        {
            LoadData(strSchema, strXMLData);
            if (m_bWpf)
            {
                // The WPF model is notified only after the data has been reloaded.
                OlbWorkflowModel.GetInstance().NotifyDataChange();
            }
        }

        /// <summary>
        /// The host says which of its lists changed (Accounts, Names, Classes); the window reloads
        /// that list and rebinds the pane shown.
        /// </summary>
        public void HandleDataChange(string strWhat, string strHow)
        {
            switch (strWhat)
            {
                case "Accounts":
                    m_DataProvider.RefreshQBAccountsDataBinding();
                    m_AccountAssociations.Clear();
                    break;
                case "Names":
                    m_DataProvider.RefreshQBNamesDataBinding();
                    m_AccountAssociations.Clear();
                    break;
                // Classes do not touch the association cache, which holds accounts by name.
                case "Classes":
                    m_DataProvider.RefreshQBClassesDataBinding();
                    break;
                default:
                    // Any other list name changes nothing and skips the rebinding.
                    return;
            }
            if (m_CurrentRHS != null)
            {
                m_CurrentRHS.DoRefreshDataBindingsAfterAddNew();
            }
        }

        /// <summary>
        /// Asks the host for its data as it is now and shows it; "Yes" tells the host that the
        /// transactions changed.
        /// </summary>
        public void DoForceDataGridRefresh(string strYes)
        {
            string[] strArray = { strYes ?? "" };
            // The host writes fresh XML over the request. A failed or empty answer leaves the
            // shown data as it is; on success the data is reloaded with the stored schema.
            if (m_ProxyQBOLB.ForceDataRefresh(ref strArray) && !string.IsNullOrEmpty(strArray[0]))
            {
                HandleNotification(m_strSchema, strArray[0]);
            }
        }

        public UIDataProvider GetDataProvider()
        {
            return m_DataProvider;
        }

        #endregion

        #region The online banking account and the host's lists

        public string GetQBAccountName() { return m_DataProvider.GetWorkflowValue("QBAccount", "Name"); }
        public string GetQBAccountType() { return m_DataProvider.GetWorkflowValue("QBAccount", "Type"); }
        public string FindQBAccountLongName() { return m_DataProvider.GetWorkflowValue("QBAccount", "LongName"); }

        public DataView GetQBAccounts()
        {
            DataTable accounts = m_DataProvider.GetQBAccounts();
            // Returns a new view over the cached table on each call, or null when the list could
            // not be read.
            return accounts == null ? null : new DataView(accounts);
        }

        public void GetQBNames(ref DataView dataViewNames)
        {
            DataTable names = m_DataProvider.GetQBNames();
            dataViewNames = names == null ? null : new DataView(names);
        }

        public bool GetNonPrintableCharactersDetected()
        {
            // The message shows at most once while m_flagDisplaySpecialCharMessage stays set, yet
            // every call still returns the provider's flag.
            if (m_DataProvider.m_bNonPrintableCharactersDetected && !m_flagDisplaySpecialCharMessage)
            {
                m_flagDisplaySpecialCharMessage = true;
                ShowMessageBoxNonPrintableCharacters();
            }
            return m_DataProvider.m_bNonPrintableCharactersDetected;
        }

        public void ShowMessageBoxNonPrintableCharacters()
        {
            string[] strArray = { "" };
            m_ProxyQBOLB.ShowMessageBoxNonPrintableCharactersInQBNames(ref strArray);
        }

        /// <summary>
        /// The accounts a name was used with (QBLongName, AccountLongName, Order), asked of the
        /// host once per name.
        /// </summary>
        public DataView GetOLBAccountAssociationView(string strPayeeName)
        {
            DataTable table;
            if (m_AccountAssociations.TryGetValue(strPayeeName, out table))
            {
                return new DataView(table);
            }
            string[] strArray = { strPayeeName };
            // The default empty table has the three columns. It is used when the host fails or its
            // answer cannot be parsed, so callers still find the AccountLongName column.
            table = new DataTable("Association");
            table.Columns.Add("QBLongName");
            table.Columns.Add(UIData.strQBLongAccountName);
            table.Columns.Add("Order");
            if (m_ProxyQBOLB.GetAccountAssociationsForQBName(ref strArray))
            {
                table = ReadTable(strArray[0]) ?? table;
            }
            // Cached whatever the outcome, so each name is asked of the host only once until the
            // cache is cleared.
            m_AccountAssociations[strPayeeName] = table;
            return new DataView(table);
        }

        private static DataTable ReadTable(string strXml)
        {
            try
            {
                DataSet data = new DataSet();
                data.ReadXml(new StringReader(strXml));
                // Returns null for an answer that is not well-formed XML or holds no table;
                // otherwise only the first table is used.
                return data.Tables.Count == 0 ? null : data.Tables[0];
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// A table the host answers with (open bills, open invoices, register transactions);
        /// empty when it has none.
        /// </summary>
        public DataTable GetHostTable(string strCommand, string strRequest)
        {
            string[] strArray = { strRequest ?? "" };
            DataTable table = null;
            if (ProxyQBOLB.ExecuteQBCommand(strCommand, ref strArray))
            {
                table = ReadTable(strArray[0]);
            }
            // Never returns null: a failed command or an unreadable answer gives an empty table
            // with no columns.
            return table ?? new DataTable();
        }

        public string GetAccountAssociationText(string strPayeeName, ref string strAccountAssociationText)
        {
            strAccountAssociationText = "";
            string strAccountAssocationNumber = UIData.strZero;
            try
            {
                System.Data.DataView dv = GetOLBAccountAssociationView(strPayeeName);

                // Example: no associations give "0" and empty text; one gives "1" and that
                // account's long name; three give "Split" and "-Split-".
                if (dv != null)
                {
                    if (1 == dv.Count)
                    {
                        System.Data.DataRowView M = dv[0];
                        strAccountAssociationText = M[UIData.strQBLongAccountName].ToString();
                        strAccountAssocationNumber = UIData.strOne;
                    }
                    else if (dv.Count > 1)
                    {
                        strAccountAssociationText = "-Split-";
                        strAccountAssocationNumber = UIData.strSplit;
                    }
                }
            }
            catch (System.Exception)
            {
                // it is ok to get an exception 
            }

            // Any exception during the lookup leaves the no-association result, "0" with empty
            // text.
            return strAccountAssocationNumber;
        }

        public bool GetAccountNumberForQBName(ref string strName)
        {
            string[] strArray = { strName ?? "" };
            bool bFound = m_ProxyQBOLB.GetAccountNumberForQBName(ref strArray);
            // strName is replaced by the host's answer only on success and is otherwise left as
            // passed.
            if (bFound)
            {
                strName = strArray[0];
            }
            return bFound;
        }

        private string AskHost(ProxyCommand command, string strRequest)
        {
            string[] strArray = { strRequest ?? "" };
            // A failed command gives "", the same as an empty answer.
            return command(ref strArray) ? strArray[0] : "";
        }

        public string GetQBAccountIsBalanceSheet(string strAccountName) { return AskHost(m_ProxyQBOLB.GetQBAccountIsBalanceSheet, strAccountName); }
        public string GetQBAccountSpecialType(string strAccountName) { return AskHost(m_ProxyQBOLB.GetQBAccountSpecialType, strAccountName); }
        public string GetQBRetainedEarningsAccountName() { return AskHost(m_ProxyQBOLB.GetQBRetainedEarningsAccountName, ""); }
        public string GetQBAccountNameForUncategorizedExpense() { return AskHost(m_ProxyQBOLB.GetQBAccountNameForUncategorizedExpense, ""); }
        public string GetQBAccountNameForUncategorizedIncome() { return AskHost(m_ProxyQBOLB.GetQBAccountNameForUncategorizedIncome, ""); }
        public string GetBankID() { return AskHost(m_ProxyQBOLB.GetBankID, ""); }
        public string GetFILogoPath() { return AskHost(m_ProxyQBOLB.GetFILogoPath, ""); }

        public bool IsAccountRequired()
        {
            return m_DataProvider.IsPreferenceOn("RequireAccounts");
        }

        public string GetLastProxyError()
        {
            return m_ProxyQBOLB.GetLastError();
        }

        internal ProxyQBOLB GetProxy()
        {
            return m_ProxyQBOLB;
        }

        #endregion

        #region Right-hand panes

        /// <summary>
        /// The pane for a downloaded row: the match for a matched row, else by what the row
        /// becomes, the recognized variant for a row renamed by a rule. No row gives the
        /// no-data pane, or the welcome pane while the list still has rows.
        /// </summary>
        private string GetPaneNameForRow(DataRow row, out OptionFamily family)
        {
            // family stays null for the no-row and matched cases, and ApplyOptions treats that as
            // having no options.
            family = null;
            if (row == null)
            {
                return m_UICtrl_OLBWorkflow.IsLHSEmpty() ? Resource.StrNoDataToDisplay : Resource.StrFirstTimePanel;
            }
            // Matched is checked before the transaction type, so a matched row always opens the
            // matched pane, whatever its kind.
            if (m_DataProvider.IsMatched(row))
            {
                return Resource.StrMatchedTransaction;
            }
            // Renamed changes only the deposit, card and expense panes; transfers, liabilities and
            // bill payments open the same pane either way.
            bool bRenamed = m_DataProvider.IsPreFill(row);
            switch (m_DataProvider.GetTransactionType(row, GetQBAccountType()))
            {
                case TxnType.MIDeposit:
                    family = m_MoneyIn;
                    return bRenamed ? Resource.StrRecognizedTransactionMoneyIn : Resource.StrDeposit;
                case TxnType.MITranfser:
                    family = m_MoneyIn;
                    return Resource.StrTransferMoneyIn;
                case TxnType.MICCPayment:
                    family = m_CreditCardPayment;
                    return bRenamed ? Resource.StrRecognizedTransactionCCPayment : Resource.StrCreditCardPayment;
                case TxnType.MOCCCredit:
                    family = m_CreditCardPayment;
                    return bRenamed ? Resource.StrRecognizedTransactionCCCredit : Resource.StrCreditCardCredit;
                case TxnType.MOCCCharge:
                    family = m_CreditCardCharge;
                    return bRenamed ? Resource.StrRecognizedTransactionCCCharge : Resource.StrCreditCardCharge;
                case TxnType.MILiability:
                    family = m_LiabilityIn;
                    return Resource.StrJournalMoneyIn;
                case TxnType.MOLiability:
                    family = m_LiabilityOut;
                    return Resource.StrJournalMoneyOut;
                case TxnType.MOTransfer:
                    family = m_MoneyOut;
                    return Resource.StrTransferMoneyOut;
                case TxnType.MOBillPayment:
                    family = m_MoneyOut;
                    return Resource.StrPayQBBill;
                // MOPayment lands here, opening the expense pane with the money-out options.
                default:
                    family = m_MoneyOut;
                    return bRenamed ? Resource.StrRecognizedTransactionMoneyOut : Resource.StrExpense;
            }
        }

        private IRightHandSideUI GetPane(string strPaneName)
        {
            IRightHandSideUI pane;
            if (!m_Panes.TryGetValue(strPaneName, out pane))
            {
                pane = CreatePane(strPaneName);
                m_Panes[strPaneName] = pane;
            }
            return pane;
        }

        private IRightHandSideUI CreatePane(string strPaneName)
        {
            UICtrl_OLBWorkflow ui = m_UICtrl_OLBWorkflow;
            // The table is rebuilt on each call, but only the requested entry is invoked; a name
            // missing from it throws KeyNotFoundException. The boolean passed to the journal and
            // manual match panes is true for money in.
            Dictionary<string, Func<IRightHandSideUI>> factories = new Dictionary<string, Func<IRightHandSideUI>>
            {
                { Resource.StrMatchedTransaction, () => new MatchedTransactionUI(ui) },
                { Resource.StrNoDataToDisplay, () => new NoDataToDisplayUI(ui) },
                { Resource.StrFirstTimePanel, () => new FirstTimePanel(ui) },
                { Resource.StrExpense, () => new CreateAnExpenseUI(ui) },
                { Resource.StrRecognizedTransactionMoneyOut, () => new RecognizedTransactionMoneyOut(ui) },
                { Resource.StrCreditCardCharge, () => new CreateCreditCardChargeUI(ui) },
                { Resource.StrRecognizedTransactionCCCharge, () => new RecognizedTransactionCCCharge(ui) },
                { Resource.StrCreditCardCredit, () => new CreateCreditCardCreditUI(ui) },
                { Resource.StrRecognizedTransactionCCCredit, () => new RecognizedTranscationCCCredit(ui) },
                { Resource.StrCreditCardPayment, () => new CreateCreditCardPaymentUI(ui) },
                { Resource.StrRecognizedTransactionCCPayment, () => new RecognizedTranscationCCPayment(ui) },
                { Resource.StrDeposit, () => new DepositUI(ui) },
                { Resource.StrRecognizedTransactionMoneyIn, () => new RecognizedTransactionMoneyIn(ui) },
                { Resource.StrTransferMoneyIn, () => new TransferMoneyInUI(ui) },
                { Resource.StrTransferMoneyOut, () => new TransferMoneyOutUI(ui) },
                { Resource.StrPayQBBill, () => new PayBillUI(ui) },
                { Resource.StrJournalMoneyIn, () => new JournalUI(ui, true) },
                { Resource.StrJournalMoneyOut, () => new JournalUI(ui, false) },
                { Resource.StrFindAMatchMoneyIn, () => new ManualMatchUI(ui, true) },
                { Resource.StrFindAMatchMoneyOut, () => new ManualMatchUI(ui, false) },
            };
            return factories[strPaneName]();
        }

        public IRightHandSideUI GetCurrentRHS()
        {
            return m_CurrentRHS;
        }

        public string GetCurrentRHSPaneType()
        {
            // With no pane yet, it reports the no-data pane's name. HandleHelp sends this value as
            // the help topic.
            return m_CurrentRHS == null ? Resource.StrNoDataToDisplay : m_CurrentRHS.GetPaneTypeName();
        }

        /// <summary>
        /// Shows the pane of a row; with an option chosen (a radio number from 1) the pane that
        /// option opens for that kind of row.
        /// </summary>
        public void DisplayRHSForRow(string strOLBTxnID, int nOption)
        {
            // An empty ID, or one no longer among the rows, gives a null row and one of the no-row
            // panes.
            DataRow row = string.IsNullOrEmpty(strOLBTxnID) ? null : m_DataProvider.FindRow(strOLBTxnID);
            OptionFamily family;
            string strPaneName = GetPaneNameForRow(row, out family);
            // An option outside 1 to the family's pane count, 0 included, keeps the row's own
            // pane. Example: a bank withdrawal with nOption 2 opens Panes[1] of money out, the pay
            // bill pane.
            if (family != null && nOption >= 1 && nOption <= family.Panes.Length)
            {
                strPaneName = family.Panes[nOption - 1];
            }
            m_CurrentFamily = family;
            if (m_bOptionsDefault)
            {
                m_bOptionsShown = Properties.Settings.Default.DlgMainRHSShowOptions;
                // In the default state, the checked radio is the one whose pane is opening. A pane
                // outside the family, such as a recognized or transfer pane, gives index -1 and so
                // 0, which checks none.
                m_nOptionSelection = family == null ? 0 : Array.IndexOf(family.Panes, strPaneName) + 1;
            }
            DisplayPane(GetPane(strPaneName));
        }

        private void DisplayPane(IRightHandSideUI pane)
        {
            // The old pane is hidden only when another one replaces it; showing the same pane
            // again just runs it through setup again.
            if (m_CurrentRHS != null && m_CurrentRHS != pane)
            {
                m_CurrentRHS.Hide();
            }
            m_CurrentRHS = pane;
            // The initializing flag stays on through clearing, setup, filling and option layout,
            // and is turned off before the buttons move and the initial values are captured.
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(true);
            pane.Clear();
            pane.Initialize();
            m_UICtrl_OLBWorkflow.RestoreLayoutRHSExpenses();
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(true);
            // Fill runs after Initialize and after the layout restore.
            pane.Fill();
            pane.Show();
            ApplyOptions();
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(false);
            m_UICtrl_OLBWorkflow.MoveRHSButtons();
            // This runs last, after the pane is filled, shown and given its options.
            m_UICtrl_OLBWorkflow.CaptureInitialTransactionInfo();
        }

        /// <summary>
        /// Puts the options of the row's kind on the options panel, checks the one of the pane
        /// shown, and opens or closes the panel as the user last left it.
        /// </summary>
        private void ApplyOptions()
        {
            PelbeTec.TransactionOptions options = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions;
            m_UICtrl_OLBWorkflow.SetRHSInitilizing(true);
            if (m_CurrentFamily == null)
            {
                // With no family, the panel is hidden and the method returns with the initializing
                // flag still on; DisplayPane turns the flag off afterwards.
                m_UICtrl_OLBWorkflow.HideShowOptions();
                return;
            }
            // Example: the money-in family has two texts, so radios 1 and 2 get them and radios 3
            // and 4 get empty text. With m_nOptionSelection 2, only radio 2 is checked; 0 checks
            // none.
            for (int i = 1; i <= 4; i++)
            {
                bool bShown = i <= m_CurrentFamily.Texts.Length;
                string strText = bShown ? m_CurrentFamily.Texts[i - 1] : "";
                RadioButtonAt(options, i).Text = strText;
                RadioButtonAt(options, i).Checked = i == m_nOptionSelection;
            }
            // Radio 1 always shows; radios 2 and 3 show only when the family has that many
            // options, and radio 4 never shows.
            options.ShowRadio1Button(true);
            options.ShowRadio2Button(m_CurrentFamily.Texts.Length >= 2);
            options.ShowRadio3Button(m_CurrentFamily.Texts.Length >= 3);
            options.ShowRadio4Button(false);
            options.ReSize();
            if (m_bOptionsShown)
            {
                DisplayShowOptions();
            }
            else
            {
                SetOptionsToHidden();
            }
        }

        private static System.Windows.Forms.RadioButton RadioButtonAt(PelbeTec.TransactionOptions options, int nIndex)
        {
            // nIndex counts from 1; any value outside 1 to 4 throws on the array index.
            return new[] { options.m_RadioButton1, options.m_RadioButton2, options.m_RadioButton3, options.m_RadioButton4 }[nIndex - 1];
        }

        /// <summary>
        /// Opens the pane of the option the user checked, for the same row.
        /// </summary>
        public void SwapUI()
        {
            int nSelection = m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.GetCurrentSelection();
            // A selection with no family, or one outside the family's panes, is ignored and
            // changes no state.
            if (m_CurrentFamily == null || nSelection < 1 || nSelection > m_CurrentFamily.Panes.Length)
            {
                return;
            }
            m_nOptionSelection = nSelection;
            m_bOptionsShown = true;
            // Leaving the default state makes later rows keep this radio number and an open panel.
            m_bOptionsDefault = false;
            IRightHandSideUI pane = GetPane(m_CurrentFamily.Panes[nSelection - 1]);
            // Choosing the option of the pane already shown does nothing further.
            if (pane != m_CurrentRHS)
            {
                m_CurrentRHS.Clear();
                DisplayPane(pane);
            }
        }

        public void DisplayShowOptions()
        {
            m_bOptionsShown = true;
            m_UICtrl_OLBWorkflow.m_ctrlTransactionOptions.Show();
            m_UICtrl_OLBWorkflow.m_LinkShowOptions.Text = UIData.strShowOptionsHideMsg;
            if (m_CurrentRHS != null)
            {
                // The pane moves down while the panel is open; SetOptionsToHidden moves it back
                // up.
                m_CurrentRHS.RepositionPanelDown();
            }
            m_UICtrl_OLBWorkflow.MoveRHSButtons();
        }

        public void SetOptionsToHidden()
        {
            m_bOptionsShown = false;
            m_UICtrl_OLBWorkflow.HideShowOptions();
            if (m_CurrentRHS != null)
            {
                m_CurrentRHS.RepositionPanelUp();
            }
            m_UICtrl_OLBWorkflow.MoveRHSButtons();
        }

        public bool IsOptionsShown()
        {
            return m_bOptionsShown;
        }

        public void SetRHSShowOptionState(bool bShown, int nSelection)
        {
            m_bOptionsShown = bShown;
            m_nOptionSelection = nSelection;
            // Leaving the default state makes the next DisplayRHSForRow keep these values instead
            // of reading the saved setting.
            m_bOptionsDefault = false;
        }

        public bool IsRHSShowOptionsInDefaultState()
        {
            return m_bOptionsDefault;
        }

        public void SetRHSShowOptionsStateToDefaultState()
        {
            m_bOptionsDefault = true;
        }

        public TransactionOption GetMainFormCurrentOptionSelection()
        {
            return m_CurrentRHS == null ? TransactionOption.None : m_CurrentRHS.GetCurrentOptionSelection();
        }

        /// <summary>
        /// Shows the row's pane again as it first came, dropping what the user entered.
        /// </summary>
        public void ResetRHSToInitialData()
        {
            // The state goes back to default first, so the redisplay reads the saved setting and
            // checks the pane's own radio. Option 0 opens the row's own pane.
            SetRHSShowOptionsStateToDefaultState();
            ClearCurrentRHS();
            DisplayRHSForRow(m_UICtrl_OLBWorkflow.GetLHSSelectedItemID(), 0);
        }

        public void ClearCurrentRHS()
        {
            if (m_CurrentRHS != null)
            {
                m_CurrentRHS.Clear();
                m_CurrentRHS.Hide();
            }
        }

        public void ManualMatchGridSelectionChanged()
        {
            // Acts only when the shown pane is a manual match pane; otherwise nothing happens.
            ManualMatchUI pane = m_CurrentRHS as ManualMatchUI;
            if (pane != null)
            {
                pane.UpdateAcceptButton();
            }
        }

        public void ManualMatchShowAllCheckBoxChanged()
        {
            ManualMatchUI pane = m_CurrentRHS as ManualMatchUI;
            if (pane != null)
            {
                pane.LoadRegisterTransactions();
            }
        }

        public void ManualMatchThirtyDayCheckBoxChanged()
        {
            // The thirty-day box reloads the register list the same way the show-all box does.
            ManualMatchShowAllCheckBoxChanged();
        }

        #endregion

        #region Commands of the WinForms window and of the WPF model

        public bool UnMatch(string strOLBTxnID)
        {
            string[] strArray = { strOLBTxnID };
            // The grid refreshes only when the host confirms the unmatch, passing "Yes" to say
            // that transactions changed.
            bool bDone = m_ProxyQBOLB.UnMatch(ref strArray);
            if (bDone)
            {
                DoForceDataGridRefresh("Yes");
            }
            return bDone;
        }

        public void HandleHelp()
        {
            string[] strArray = { GetCurrentRHSPaneType() };
            ProxyQBOLB.ExecuteQBCommand("OpenHelp", ref strArray);
        }

        public void HandleWPFHelp()
        {
            string[] strArray = { "OLBWorkflow" };
            ProxyQBOLB.ExecuteQBCommand("OpenHelp", ref strArray);
        }

        public void OpenRegistersCommand()
        {
            string[] strArray = { FindQBAccountLongName() };
            ProxyQBOLB.ExecuteQBCommand("OpenQBRegister", ref strArray);
        }

        public void DoResetOneTimeMessage()
        {
            m_bOneTimeMessageShown = false;
        }

        /// <summary>
        /// True the first time a one-time message is due since the last reset.
        /// </summary>
        public bool IsOneTimeMessageDue()
        {
            // The first call after a reset returns true; every later call returns false until
            // DoResetOneTimeMessage runs.
            bool bDue = !m_bOneTimeMessageShown;
            m_bOneTimeMessageShown = true;
            return bDue;
        }

        public bool HandleAcceptOrAddForWPF()
        {
            // WPF accept runs the window's save of the current pane and returns its result.
            return m_UICtrl_OLBWorkflow.DoSaveCurrentRHS();
        }

        public void SetCurrentFrontPanel(string strOLBTxnID, DataRow row, int nInitOption)
        {
            m_UICtrl_OLBWorkflow.SelectLHSRow(strOLBTxnID);
            // Options return to default first; a positive nInitOption then opens the panel with
            // that radio checked and its pane shown, while 0 or less keeps the defaults.
            SetRHSShowOptionsStateToDefaultState();
            if (nInitOption > 0)
            {
                m_bOptionsDefault = false;
                m_bOptionsShown = true;
                m_nOptionSelection = nInitOption;
            }
            DisplayRHSForRow(strOLBTxnID, nInitOption);
        }

        public void UpdateFrontPanel(OlbTransaction transaction, bool bLaunch)
        {
            // The view is launched only when asked for and a pane is shown.
            if (bLaunch && m_CurrentRHS != null)
            {
                m_CurrentRHS.LaunchRHView(transaction);
            }
        }

        /// <summary>
        /// Adds the rows the WPF user selected: matched rows are accepted, the others created as
        /// transactions. Gives how many were processed; those rows are marked for removal.
        /// </summary>
        public int ProcessAddMultipleTransactions(IList<OlbTransaction> transactions)
        {
            // Matched rows are accepted in one host call and the rest created in another. Each
            // group is marked for removal and counted only if its own call succeeds. Example: 3
            // matched and 2 others with a failed create call return 3, and only the three matched
            // rows are marked.
            List<OlbTransaction> matched = new List<OlbTransaction>();
            List<OlbTransaction> others = new List<OlbTransaction>();
            foreach (OlbTransaction transaction in transactions)
            {
                (transaction.CurrentStatus == OlbTransaction.Status.Matched ? matched : others).Add(transaction);
            }
            AddMultipleEx addMultiple = new AddMultipleEx();
            int nProcessed = 0;
            // One slot is shared by both requests; each request is written into it before its
            // call.
            string[] strArray = { "" };
            if (matched.Count > 0)
            {
                strArray[0] = addMultiple.ProcessMatchedTransactions(matched);
                if (m_ProxyQBOLB.AcceptMultipleMatches(ref strArray))
                {
                    matched.ForEach(t => t.MarkedForRemoval = true);
                    nProcessed += matched.Count;
                }
            }
            if (others.Count > 0)
            {
                strArray[0] = addMultiple.CreateXMLforMutlipleUnmatchedTransactions(others, m_DataProvider, GetQBAccountType());
                if (m_ProxyQBOLB.CreateMultipleTransactions(ref strArray))
                {
                    others.ForEach(t => t.MarkedForRemoval = true);
                    nProcessed += others.Count;
                }
            }
            return nProcessed;
        }

        public void DoCloseQBFormTransactionList()
        {
            // Tells the proxy that the window is closing.
            m_ProxyQBOLB.OnClosing();
        }

        public void DoUnloadQBFormTransactionList()
        {
            if (m_UICtrl_OLBWorkflow != null)
            {
                // The window is disposed and forgotten, so the next LoadData creates a new one.
                // The cached panes were built over the old window and are dropped with it.
                m_UICtrl_OLBWorkflow.Dispose();
                m_UICtrl_OLBWorkflow = null;
            }
            m_Panes.Clear();
            m_CurrentRHS = null;
        }

        #endregion
    }
}
