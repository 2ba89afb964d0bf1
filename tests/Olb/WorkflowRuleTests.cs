/*
 * Checks the rules the workflow window relies on, without showing it. A UIMasterContorller loaded
 * from a download file is asked which right-hand pane each row gets. OLBUIUtility, ComboBoxQB and
 * TransactionCreator are exercised directly with small inputs. Lines is a scripted ITransaction
 * that feeds TransactionCreator a fixed walk of target statuses.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using Interop.Olb;
using OLB_Workflow;
using PelbeTec;
using Xunit;

namespace Tests.Olb
{
    /// <summary>
    /// The rules the window's list and right-hand panes rest on.
    /// </summary>
    public class WorkflowRuleTests
    {
        /// <summary>
        /// Feeds the same schema and data the window receives straight into a controller, with no
        /// form.
        /// </summary>
        private static UIMasterContorller LoadController(string strDownloadFile)
        {
            string strSchema, strXml;
            OlbHost.Load(strDownloadFile).GetWorkflowData(out strSchema, out strXml);
            UIMasterContorller controller = new UIMasterContorller();
            controller.LoadData(strSchema, strXml);
            return controller;
        }

        private static string PaneFor(UIMasterContorller controller, string strID, int nOption)
        {
            // Resets the show-options state, so an option chosen for an earlier row does not carry
            // into the next. nOption then picks the option for this row.
            controller.SetRHSShowOptionsStateToDefaultState();
            controller.DisplayRHSForRow(strID, nOption);
            return controller.GetCurrentRHSPaneType();
        }

        [Fact]
        public void ARowsPaneFollowsItsStatusItsKindAndTheOptionChosen()
        {
            UIMasterContorller checking = LoadController("checking.xml");
            Assert.Equal("MatchedTransaction", PaneFor(checking, "CK-1", 0));
            Assert.Equal("RecognizedTransactionMoneyOut", PaneFor(checking, "CK-2", 0));
            Assert.Equal("PayQBBill", PaneFor(checking, "CK-5", 0));
            Assert.Equal("TransferMoneyOut", PaneFor(checking, "CK-6", 0));
            Assert.Equal("Deposit", PaneFor(checking, "CK-7", 0));
            // The option changes the pane for the same row: CK-5 gets PayQBBill with option 0 but
            // Expense with option 1.
            Assert.Equal("Expense", PaneFor(checking, "CK-5", 1));
            Assert.Equal("FindAMatchMoneyOut", PaneFor(checking, "CK-8", 3));
            Assert.Equal("FindAMatchMoneyIn", PaneFor(checking, "CK-7", 2));

            UIMasterContorller visa = LoadController("visa.xml");
            Assert.Equal("CreditCardCharge", PaneFor(visa, "VI-2", 0));
            Assert.Equal("RecognizedTransactionCCCredit", PaneFor(visa, "VI-3", 0));
            Assert.Equal("RecognizedTransactionCCCharge", PaneFor(visa, "VI-4", 0));
            Assert.Equal("CreditCardPayment", PaneFor(visa, "VI-5", 0));
            // Showing VI-5 with option 0 also sets the main form's current option to
            // CreditCardPayment.
            Assert.Equal(TransactionOption.CreditCardPayment, visa.GetMainFormCurrentOptionSelection());
            Assert.Equal("CreditCardCredit", PaneFor(visa, "VI-5", 1));
        }

        [Fact]
        public void TheColumnDictionaryHeadsTheColumnsItNamesAndHidesTheOthers()
        {
            DataGridView grid = new DataGridView();
            foreach (string strName in new[] { "ID", "Date", "Description" })
            {
                grid.Columns.Add(strName, strName);
            }
            XPathNodeIterator dictionary = new XPathDocument(new StringReader(
                "<D><Column><Name>Description</Name><Header>Payee</Header></Column><Column><Name>Date</Name><Visible>false</Visible></Column></D>"))
                .CreateNavigator().Select("/D/Column");

            // ID is not named in the dictionary and so is hidden. Date is named but marked not
            // visible. Description is named, so it stays visible and takes the header Payee.
            OLBUIUtility.ConfigureTable(dictionary, grid);

            Assert.False(grid.Columns["ID"].Visible);
            Assert.False(grid.Columns["Date"].Visible);
            Assert.True(grid.Columns["Description"].Visible);
            Assert.Equal("Payee", grid.Columns["Description"].HeaderText);
        }

        [Fact]
        public void HostDatesAreMonthFirstAndNoDateIsToday()
        {
            // "03-07-2024" reads month first, giving 7 March, and an empty string gives today.
            Assert.Equal(new DateTime(2024, 3, 7), OLBUIUtility.GetDateTime("03-07-2024"));
            Assert.Equal(DateTime.Today, OLBUIUtility.GetDateTime(""));
        }

        [Fact]
        public void AComboTakesOnlyANameOfItsList()
        {
            DataTable names = new DataTable();
            names.Columns.Add("LongName");
            names.Columns.Add("Type");
            // The first row is the add-new entry, typed AddNew. The other rows have no type.
            names.Rows.Add("<Add New>", "AddNew");
            names.Rows.Add("City Power");
            names.Rows.Add("Shell");
            ComboBoxQB comboBox = new ComboBoxQB();
            new Form().Controls.Add(comboBox);
            comboBox.SetDataSource(names, "LongName");

            Assert.True(OLBUIUtility.SetComboBoxValue(comboBox, "Shell"));
            // A name not in the list is refused and leaves the earlier "Shell" in place.
            Assert.False(OLBUIUtility.SetComboBoxValue(comboBox, "Blue Door Bistro"));
            Assert.Equal("Shell", comboBox.GetFormattedText());
            Assert.False(comboBox.IsInternalTextReset());

            // Leaving the box with the "add new" entry typed in chooses it, as picking it does.
            bool bAddNewChosen = false;
            comboBox.AddNewChosen += delegate { bAddNewChosen = true; };
            OLBUIUtility.SetComboBoxValue(comboBox, "");
            comboBox.SetFormattedText("<Add New>");
            // OnLeave is protected, so it is invoked by reflection to simulate focus leaving the
            // box.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comboBox, new object[] { EventArgs.Empty });
            Assert.True(bAddNewChosen);
        }

        /// <summary>
        /// Replays m_Walk one status per call. SetFirstTarget rewinds to step 0 and SetNextTarget
        /// advances. Every walk used here ends at TargetEnd; reading past the array throws.
        /// </summary>
        private class Lines : ITransaction
        {
            private readonly TargetStatus[] m_Walk;
            private int m_nStep;

            public Lines(params TargetStatus[] walk) { m_Walk = walk; }
            public TargetStatus SetFirstTarget() { m_nStep = 0; return m_Walk[0]; }
            public TargetStatus SetNextTarget() { return m_Walk[++m_nStep]; }
            /// <summary>
            /// Step 0 gives "$1,250.00" and every later step gives "7.5".
            /// </summary>
            public string GetTargetAmount() { return m_nStep == 0 ? "$1,250.00" : "7.5"; }
            public string GetTargetAccount() { return "Gas & Oil"; }
            public string GetSpecialInstructions() { return "<UseUncategorizedExpenseAccount>TRUE</UseUncategorizedExpenseAccount>"; }
            public TxnType GetTransactionType() { return TxnType.MOPayment; }
            public string GetTransactionTypeString() { return "Check"; }
            public string GetDate() { return "03-07-2024"; }
            public string GetNumber() { return ""; }
            public string GetName() { return "Shell"; }
            public string GetAmount() { return "1250.00"; }
            public string GetAccount() { return ""; }
            public string GetMemo() { return ""; }
            public string GetTargetMemo() { return ""; }
            public string GetTargetName() { return ""; }
            public string GetTargetClass() { return ""; }
            public string GetTargetBillable() { return ""; }
            public string GetTargetCheckNumber() { return ""; }
            public string GetTargetTransactionTypeString() { return ""; }
            public string GetTargetType() { return ""; }
            public string GetTargetRecNum() { return ""; }
            public string GetTargetPayment() { return "0"; }
        }

        [Fact]
        public void ATransactionWithoutSplitsKeepsOneLineAndEmptySplitsAreLeftOut()
        {
            // A walk of only TargetEnd keeps one line. Its amount is "1250.00", from GetAmount,
            // not the target's "$1,250.00".
            TransactionInfo single = TransactionCreator.CreateTransactionInfo(new Lines(TargetStatus.TargetEnd), "CK-9", new RenamingRulesData("", "", ""));
            // Begin, Empty, Next and End give four steps but only two lines, because the empty
            // step is left out.
            TransactionInfo split = TransactionCreator.CreateTransactionInfo(
                new Lines(TargetStatus.TargetBegin, TargetStatus.TargetEmpty, TargetStatus.TargetNext, TargetStatus.TargetEnd), "CK-9", new RenamingRulesData("", "", ""));
            TransactionCreator creator = new TransactionCreator();
            // The renaming data supplies the downloaded payee "ATM 4471" and the renamed payee
            // "Shell" written into the XML.
            creator.AddTransaction(new Lines(TargetStatus.TargetEnd), "CK-9", new RenamingRulesData("ATM 4471", "Shell", ""));

            Assert.Single(single.listTransactionTargetInfo);
            Assert.Equal("1250.00", single.listTransactionTargetInfo[0].strAmount);
            Assert.Equal(2, split.listTransactionTargetInfo.Count);
            Assert.Contains("<OLBTxnID>CK-9</OLBTxnID><DownloadedPayee>ATM 4471</DownloadedPayee><RenamedPayee>Shell</RenamedPayee>", creator.CreateXMLTransactionString());
            Assert.Contains("<SpecialInstructions><UseUncategorizedExpenseAccount>TRUE</UseUncategorizedExpenseAccount></SpecialInstructions>", creator.CreateXMLTransactionString());
            // The ampersand in "Gas & Oil" must come out escaped as &amp;.
            Assert.Contains("<Account>Gas &amp; Oil</Account>", creator.CreateXMLTransactionString());
        }
    }
}
