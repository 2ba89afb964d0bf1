/*
 * Drives the bank-download review window as the host embeds it, with a fresh window for each test.
 * The constructor opens checking.xml through Olb.OpenWorkflow, keeps the current OlbHost, shows
 * the form and pumps messages, and Dispose closes the form and reloads the settings. Tests act
 * through the window's buttons and grids, and send the host's keys and Edit menu commands through
 * the Olb helpers. They then assert on the host's Actions, register and downloaded rows, and on
 * the window's labels. Answering replies to modal dialogs from a timer, because the call that
 * opens a dialog does not return until it closes.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using OLB = Host.Commands.Olb;
using Interop.Olb;
using OLB_Workflow;
using Xunit;

namespace Tests.Olb
{
    /// <summary>
    /// The jobs done in the window as the host embeds it (Olb.OpenWorkflow), through its own
    /// buttons, boxes and grids and the host's keys and Edit menu, read back from what the host
    /// recorded.
    /// </summary>
    public class OlbHostJobTests : IDisposable
    {
        private readonly Form m_Form;
        private readonly UICtrl_OLBWorkflow m_Workflow;
        private readonly OlbHost m_Host;

        public OlbHostJobTests()
        {
            // Both show settings are turned off before the window is opened, so each test starts
            // from the same list whatever was saved before; Dispose reloads them.
            OLB_Workflow.Properties.Settings.Default.DlgMainLHSShowMatched = false;
            OLB_Workflow.Properties.Settings.Default.DlgMainLHSShowRenamed = false;
            m_Form = OLB.OpenWorkflow("checking.xml", out m_Workflow);
            m_Host = OlbHost.Current;
            m_Host.Recorded = null;
            m_Form.Show();
            // Lets the shown form handle its pending messages before a test touches its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // A test that finishes the workflow leaves the form already disposed, so Close is
            // called only when it is still alive.
            if (!m_Form.IsDisposed)
            {
                m_Form.Close();
            }
            // What the tests showed or hid is not kept for the next window.
            OLB_Workflow.Properties.Settings.Default.Reload();
        }

        private void Select(string strID)
        {
            // Fails the test at once when SelectRow returns false, rather than letting later steps
            // act on whatever row was selected before.
            Assert.True(OLB.SelectRow(m_Workflow, strID));
        }

        /// <summary>
        /// Runs what opens a modal dialog and answers the dialog once it shows.
        /// </summary>
        private static void Answering(Action<Form> answer, Action open)
        {
            // This is a Windows Forms timer, so its ticks run inside the modal loop that open()
            // enters. Every 100 ms it looks for the last visible modal form. It stops before
            // answering so it answers only once, and when the dialog closes, open() returns.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            open();
            timer.Dispose();
        }

        private static Action<Form> Click(string strButton)
        {
            // Ampersands are removed so a button whose text carries a mnemonic, such as &Yes,
            // matches Yes. First throws when the dialog has no such button.
            return dialog => dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == strButton).PerformClick();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 40 times, 50 ms apart with messages pumped in between, which is about
            // two seconds. It then checks the condition once more, so a change made during the
            // last wait still counts.
            for (int i = 0; i < 40 && !condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        private bool Recorded(string strLine)
        {
            // The expected string must equal one recorded action exactly, amounts and quotes
            // included.
            return m_Host.Actions.Contains(strLine);
        }

        [Fact]
        public void ConfirmingAMatchClearsItsRegisterTransactionAndNotAMatchListsTheRowAsUnmatched()
        {
            // A match whose payee the bank's data filled leaves the next match, filled whole, to accept.
            XElement deposit = m_Host.RegisterTransactions.First(t => (string)t.Attribute("ID") == "R3");
            // R3 has no Name while CK-3 is first selected and gets it back before any row is acted
            // on. The unmatch line below expects Main Street Cafe.
            deposit.SetAttributeValue("Name", null);
            Select("CK-3");
            deposit.SetAttributeValue("Name", "Main Street Cafe");
            Select("CK-1");
            m_Workflow.m_BtnAcceptAddToQB.PerformClick();
            Select("CK-3");
            // On this matched row, Alt+N records Not a Match: the row turns Unmatched and the
            // right-hand pane switches to recording a deposit.
            OLB.SendKey(m_Workflow, Keys.Alt | Keys.N);

            Assert.True(Recorded("AcceptMatch CK-1: cleared R1 Check 03-01-2024 #1041 Flour Mill Supply -412.50 \"Invoice 8812\" [Cost of Goods Sold 412.50]"));
            Assert.True(Recorded("UnmatchDownloadedTransaction CK-3: not a match to R3 Deposit 03-04-2024 Main Street Cafe 1250.00 \"Weekly order\" [Sales 1250.00], now unmatched"));
            Assert.Equal("Unmatched", OLB.FindGrid(m_Workflow).SelectedRows[0].Cells["Status"].Value);
            Assert.Equal("Record a Deposit", m_Workflow.m_LabelRightSideTitle.Text);
        }

        [Fact]
        public void EditTransactionRecordsTheFormSavedAsFilledAndLeavesTheNextRowsPaneToAdd()
        {
            Select("CK-8");
            // The edit is confirmed with Yes. The form the host saves is written as R1001, and the
            // count then shows 8 of the 9 rows the file holds.
            Answering(Click("Yes"), () => OLB.SendCommand(m_Workflow, OLB.MI_EDIT));
            Assert.Equal("8", m_Workflow.m_LabelTotalDownloadedTranscationsCount.Text);
            // The accept acts on the next row, CK-9, which is written as R1002.
            m_Workflow.m_BtnAcceptAddToQB.PerformClick();

            Assert.Equal(new[] { "OpenPrefilledQBForm CK-8: wrote R1001 Check 03-12-2024  -15.00 [Uncategorized Expenses 15.00]",
                "CreateTransaction CK-9: wrote R1002 Check 03-13-2024  -100.00 \"ATM WITHDRAWAL 4471\" [Uncategorized Expenses 100.00]" }, m_Host.Actions);
        }

        [Fact]
        public void ARowMatchedByHandClearsTheRegisterTransactionTicked()
        {
            Select("CK-3");
            m_Workflow.m_BtnNotAMatch.PerformClick();
            // After Not a Match, the second option brings up the manual-match grid. Accept stays
            // disabled until a register row is ticked in SelectMM.
            m_Workflow.m_ctrlTransactionOptions.m_RadioButton2.PerformClick();
            DataGridView register = m_Workflow.m_ctrlManualMatch.m_DataGridView;
            Assert.False(m_Workflow.m_BtnAcceptAddToQB.Enabled);
            register.Rows[0].Cells["SelectMM"].Value = true;
            // Ctrl+Enter accepts the manual match, and CK-3 then leaves the host's downloaded
            // rows.
            OLB.SendKey(m_Workflow, Keys.Control | Keys.Enter);

            Assert.True(Recorded("AcceptManualMatch CK-3: cleared R3 Deposit 03-04-2024 Main Street Cafe 1250.00 \"Weekly order\" [Sales 1250.00]"));
            Assert.DoesNotContain(m_Host.DownloadedRows, r => (string)r.Attribute("ID") == "CK-3");
        }

        [Fact]
        public void TheRowsTickedInDeleteLeaveTheListForGood()
        {
            Answering(dialog =>
            {
                CheckedListBox rows = dialog.Controls.OfType<CheckedListBox>().Single();
                for (int i = 0; i < rows.Items.Count; i++)
                {
                    // Each row is ticked only if its text mentions SERVICE FEE or ATM and unticked
                    // otherwise. The recorded line shows these are CK-8 and CK-9.
                    rows.SetItemChecked(i, rows.Items[i].ToString().Contains("SERVICE FEE") || rows.Items[i].ToString().Contains("ATM"));
                }
                Click("Delete")(dialog);
            }, () => OLB.SendKey(m_Workflow, Keys.Alt | Keys.D));

            Assert.True(Recorded("DeleteDownloadedTransactions CK-8, CK-9: taken off the list"));
            // Two rows removed from 9 leaves 7.
            Assert.Equal("7", m_Workflow.m_LabelTotalDownloadedTranscationsCount.Text);
        }

        [Fact]
        public void FinishLaterCancelledStaysAndYesConfirmsTheMatchedSavesTheRenamedAndCloses()
        {
            // Cancel on the confirmation keeps the window open and records nothing.
            Answering(Click("Cancel"), () => m_Workflow.m_BtnFinishLater.PerformClick());
            Assert.True(m_Form.Visible);
            Assert.Empty(m_Host.Actions);

            // Alt+T reaches Finish Later from the keyboard. Yes accepts CK-1 and CK-3, creates
            // CK-2 and CK-4, then calls OnUIClose, and the window ends up disposed.
            Answering(Click("Yes"), () => OLB.SendKey(m_Workflow, Keys.Alt | Keys.T));

            Assert.Equal(new[] { "AcceptMultipleMatches CK-1", "AcceptMultipleMatches CK-3", "CreateMultipleTransactions CK-2", "CreateMultipleTransactions CK-4", "OnUIClose" },
                m_Host.Actions.Select(a => a.Split(':')[0]));
            Assert.True(m_Form.IsDisposed);
            Assert.DoesNotContain(m_Host.DownloadedRows, r => new[] { "CK-1", "CK-2", "CK-3", "CK-4" }.Contains((string)r.Attribute("ID")));
        }

        [Fact]
        public void RowsShownAndHiddenOptionsANameAddedThroughAddNewAndHelpForThePane()
        {
            DataGridView list = OLB.FindGrid(m_Workflow);
            OLB.SendKey(m_Workflow, Keys.Alt | Keys.S);
            Assert.Equal(7, list.Rows.Count);
            OLB.SendKey(m_Workflow, Keys.Alt | Keys.I);
            Assert.Equal(5, list.Rows.Count);

            Select("CK-8");
            bool bOptionsShown = m_Workflow.m_ctrlTransactionOptions.Visible;
            // On this row Alt+N changes whether the options panel shows, so only that change is
            // checked.
            OLB.SendKey(m_Workflow, Keys.Alt | Keys.N);
            Assert.NotEqual(bOptionsShown, m_Workflow.m_ctrlTransactionOptions.Visible);
            // The add-new dialog is answered by this delegate, which returns a name and the type
            // it was asked for; the record shows Vendor.
            m_Host.NewListItemDialog = (strList, strType) => new[] { "First Bank", strType };
            PelbeTec.ComboBoxQB payee = m_Workflow.m_ctrlSimpleTransaction.m_ComboBoxQBNames;
            payee.SelectedIndex = 0;
            // A selection set in code does not raise SelectionChangeCommitted, so the protected
            // method is invoked by reflection. This runs what a user's pick of item 0 runs, and
            // here it leads to RunQBAddNewQBName.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(payee, new object[] { EventArgs.Empty });
            Application.DoEvents();
            // F1 asks the host for help on the pane shown, recorded as OpenHelp Expense.
            OLB.SendKey(m_Workflow, Keys.F1);
            // The written check carries this date, 03-14-2024, and the payee just added.
            m_Workflow.m_ctrlSimpleTransaction.m_DateTimePicker.Value = new DateTime(2024, 3, 14);
            m_Workflow.m_BtnAcceptAddToQB.PerformClick();

            Assert.True(Recorded("RunQBAddNewQBName: added First Bank (Vendor) to the names"));
            Assert.True(Recorded("OpenHelp Expense"));
            Assert.StartsWith("CreateTransaction CK-8: wrote R1001 Check 03-14-2024 First Bank -15.00", m_Host.Actions.Last());
        }

        [Fact]
        public void TabFollowsThePaneAndTheHostsCutAndPasteMoveTheSelectedText()
        {
            Select("CK-5");
            PelbeTec.BillPaymentTable bill = m_Workflow.m_ctrlBillPaymentTable;
            bill.m_ComboBoxAccount.Focus();
            // Tab and Shift+Tab move between the bill payment pane's own fields. Going back,
            // ContainsFocus also accepts focus held by a child of the account box.
            OLB.SendKey(m_Workflow, Keys.Tab);
            Assert.True(bill.m_TextBoxNumber.Focused);
            OLB.SendKey(m_Workflow, Keys.Shift | Keys.Tab);
            Assert.True(bill.m_ComboBoxAccount.ContainsFocus);

            bill.m_TextBoxMemo.Focus();
            // This takes three characters from index 5 of the memo. Cutting leaves "BILL ", and
            // pasting puts "PAY" in the number box. WaitFor allows for the commands taking effect
            // after pending messages.
            bill.m_TextBoxMemo.Select(5, 3);
            OLB.SendCommand(m_Workflow, OLB.MI_CUT);
            Assert.True(WaitFor(() => bill.m_TextBoxMemo.Text == "BILL "));
            bill.m_TextBoxNumber.Focus();
            OLB.SendCommand(m_Workflow, OLB.MI_PASTE);
            Assert.True(WaitFor(() => bill.m_TextBoxNumber.Text == "PAY"));

            // Tab through the deposit lines: the grid moves to its next cell, the window on from it.
            Answering(Click("Yes"), () => Select("CK-7"));
            DataGridView lines = m_Workflow.m_ctrlDeposit.m_DataGridViewDepositList;
            m_Workflow.m_ctrlDeposit.m_TextBoxMemo.Focus();
            // KeyForwarder is a non-public nested type of Olb, created by reflection so its
            // PreFilterMessage can be fed WM_KEYDOWN messages directly.
            IMessageFilter keys = (IMessageFilter)Activator.CreateInstance(typeof(OLB).GetNestedType("KeyForwarder", BindingFlags.NonPublic), true);
            bool bFault = false;
            // Any dialog raised during the two Tabs counts as a fault: it is flagged and closed.
            Answering(dialog => { bFault = true; dialog.Close(); }, delegate
            {
                for (int i = 0; i < 2; i++)
                {
                    // Each message targets the control that holds focus: the memo first, then the
                    // grid once focus has moved into it.
                    Control focused = lines.ContainsFocus ? (Control)lines : m_Workflow.m_ctrlDeposit.m_TextBoxMemo;
                    Message tab = Message.Create(focused.Handle, OLB.WM_KEYDOWN, (IntPtr)(int)Keys.Tab, IntPtr.Zero);
                    keys.PreFilterMessage(ref tab);
                }
            });
            Assert.False(bFault);
            Assert.True(lines.ContainsFocus);
            // The first Tab moves focus from the memo into the grid, and the second moves the grid
            // to its second visible column.
            Assert.Equal(PelbeTec.OLBUIUtility.GetVisibleColumns(lines)[1], lines.CurrentCell.OwningColumn);

            // An open Edit menu keeps the keys: Esc is the menu's, not the window's.
            ToolStripMenuItem edit = (ToolStripMenuItem)m_Form.MainMenuStrip.Items[0];
            edit.ShowDropDown();
            Message esc = Message.Create(lines.Handle, OLB.WM_KEYDOWN, (IntPtr)(int)Keys.Escape, IntPtr.Zero);
            // With the drop-down open, the filter returns false for Esc and leaves it to the menu.
            // Any dialog that shows meanwhile is just closed.
            Answering(dialog => dialog.Close(), () => Assert.False(keys.PreFilterMessage(ref esc)));
            edit.HideDropDown();

            // With the splits shown, Tab goes from the number to the memo.
            Answering(Click("Yes"), () => Select("CK-4"));
            m_Workflow.m_ctrlSimpleTransaction.m_TextBoxNumber.Focus();
            OLB.SendKey(m_Workflow, Keys.Tab);
            Assert.True(m_Workflow.m_ctrlSimpleTransaction.m_TextBoxMemo.Focused);
        }
    }
}
