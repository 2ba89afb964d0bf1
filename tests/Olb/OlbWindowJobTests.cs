/*
 * Drives the bank-download workflow window the way a user does. Each test builds a Window from a
 * download file, which loads an OlbHost, builds the workflow control from the host's schema and
 * data, and shows it in a form. The test then selects rows through the Olb command helpers, fills
 * or clicks controls, and reads back what the host's RegisterTransactions holds for a download ID.
 * A timer inside Window answers or closes each modal dialog and keeps its caption, so a test can
 * assert on the message boxes that appeared. Dispose closes every open form, so the next test
 * starts with no windows left over.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Interop.Olb;
using OLB_Workflow;
using Xunit;
using OLB = Host.Commands.Olb;

namespace Tests.Olb
{
    /// <summary>
    /// The jobs done in the window as a user does them: the window opened as the host opens it,
    /// its own controls clicked and filled, and what the host recorded read back.
    /// </summary>
    public class OlbWindowJobTests
    {
        /// <summary>
        /// The window in a host form, as the host shows it; a message box the window opens is
        /// recorded and answered Yes, or closed, so that a test reads it rather than waits on it.
        /// </summary>
        private sealed class Window : IDisposable
        {
            /// <summary>
            /// Loaded once per window from the download file. Its RegisterTransactions list is what
            /// Recorded searches.
            /// </summary>
            public readonly OlbHost Host;
            public readonly UICtrl_OLBWorkflow Workflow;
            /// <summary>
            /// The manual start position keeps the form where its Bounds are set, which the
            /// finish-later test compares across two windows.
            /// </summary>
            public readonly Form Form = new Form { Width = 1120, Height = 760, StartPosition = FormStartPosition.Manual };
            /// <summary>
            /// The captions of the message boxes shown.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Read at every timer tick, so setting it in an object initializer, after the
            /// constructor has started the timer, still applies to dialogs the test triggers later.
            /// When it is false, or a dialog has no Yes button, the dialog is closed instead.
            /// </summary>
            public bool AnswerYes;
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread only while messages are pumped. That
            /// happens inside a modal dialog's own message loop and during Application.DoEvents,
            /// which is how a message box shown by the code under test gets answered without
            /// blocking the test.
            /// </summary>
            private readonly Timer m_Dialogs = new Timer { Interval = 200 };

            public Window(string strDownloadFile)
            {
                // Fixes number and date formatting, so amounts such as 15.00 and month-first dates
                // read and print the same on any machine.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Host = OlbHost.Load(strDownloadFile);
                string strSchema, strXml;
                Host.GetWorkflowData(out strSchema, out strXml);
                // The workflow hands back a window handle. Control.FromHandle maps it back to the
                // managed control so the test can reach its fields.
                Workflow = (UICtrl_OLBWorkflow)Control.FromHandle(AgentOLBWorkflow.GetInstance.RunOLB_Workflow(strSchema, strXml, 0));
                Workflow.Dock = DockStyle.Fill;
                Form.Controls.Add(Workflow);
                // The window asks the host for other windows by name. "AddMultiple" opens a second
                // form, owned by the main one. Any other name closes the main form, which is what
                // the finish-later test checks through Visible.
                Host.HostWindowHandler = delegate (string strWindow)
                {
                    if (strWindow == "AddMultiple")
                    {
                        // Fetched again when the request arrives rather than reusing the values
                        // read in the constructor.
                        Host.GetWorkflowData(out strSchema, out strXml);
                        Form addMultiple = new Form { Width = 800, Height = 620, StartPosition = FormStartPosition.Manual };
                        addMultiple.Controls.Add(Control.FromHandle(AgentOLBWorkflow.GetInstance.RunAddMultiple(strSchema, strXml, 0)));
                        addMultiple.Show(Form);
                        return 0;
                    }
                    Form.Close();
                    return 0;
                };
                m_Dialogs.Tick += delegate
                {
                    // The list is copied because closing a dialog changes Application.OpenForms
                    // while it is being enumerated. Only modal forms count as dialogs, so the main
                    // and add-multiple forms are left alone.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // The caption is kept before the dialog is answered. Tests compare the
                        // whole list in order.
                        Messages.Add(dialog.Text);
                        // Ampersands are stripped because a mnemonic caption such as "&Yes" must
                        // still match.
                        Button yes = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        if (AnswerYes && yes != null)
                        {
                            yes.PerformClick();
                        }
                        else
                        {
                            dialog.Close();
                        }
                    }
                };
                m_Dialogs.Start();
                Form.Show();
                Application.DoEvents();
            }

            /// <summary>
            /// Searches all descendants and takes the first match. A name with no match throws
            /// rather than returning null.
            /// </summary>
            public T Find<T>(Control parent, string strName) where T : Control
            {
                return (T)parent.Controls.Find(strName, true)[0];
            }

            /// <summary>
            /// Fails the test at once when the row ID cannot be selected, instead of failing on a
            /// later, less clear assertion.
            /// </summary>
            public void Select(string strID)
            {
                Assert.True(OLB.SelectRow(Workflow, strID));
            }

            /// <summary>
            /// Returns null when nothing was recorded for the ID, which tests use to check that a
            /// row was not added.
            /// </summary>
            public XElement Recorded(string strID)
            {
                return Host.RegisterTransactions.FirstOrDefault(t => (string)t.Attribute("DownloadID") == strID);
            }

            /// <summary>
            /// The timer is stopped first so it cannot act on forms while they close. Closing every
            /// open form also removes the add-multiple form and any dialog still showing.
            /// </summary>
            public void Dispose()
            {
                m_Dialogs.Dispose();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// The grid reacts to mouse events, not to a value being set, so the protected OnMouseDown,
        /// OnMouseUp and OnMouseClick are invoked by reflection at the centre of the cell. The cell
        /// must be displayed, because an undisplayed cell yields an empty rectangle.
        /// </summary>
        private static void Click(DataGridView grid, int nColumn, int nRow)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(nColumn, nRow, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string strEvent in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(strEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
            }
            // Lets handlers queued by the click run before the test reads the grid.
            Application.DoEvents();
        }

        [Fact]
        public void AddingRowsRecordsTheTransferTypedAndTheAccountOfAnEmptySplitGrid()
        {
            using (Window window = new Window("checking.xml"))
            {
                // With the options shown on a deposit, the transfer's Add button stays under it.
                window.Select("CK-7");
                OLB.SendKey(window.Workflow, Keys.Alt | Keys.N);
                window.Select("CK-6");
                Assert.Equal(window.Workflow.m_ctrlTransfer.Bottom + 10, window.Workflow.m_BtnAcceptAddToQB.Top);
                window.Workflow.m_ctrlTransfer.m_TextBoxFromAccount.Focus();
                // Tab from the from-account box must land on the to-account box.
                OLB.SendKey(window.Workflow, Keys.Tab);
                Assert.True(window.Workflow.m_ctrlTransfer.m_TextBoxToAccount.Focused);
                window.Workflow.m_ctrlTransfer.ToAccount = "Savings";
                window.Workflow.m_BtnAcceptAddToQB.PerformClick();

                window.Select("CK-8");
                ComboBox account = window.Workflow.m_ctrlSimpleTransaction.m_ComboBoxAccounts;
                // Making the combo box active and then the button makes the combo box lose focus,
                // as tabbing away would. Its leave handling runs before the click.
                window.Workflow.ActiveControl = account;
                account.Text = "Bank Service Charges";
                window.Workflow.ActiveControl = window.Workflow.m_BtnAcceptAddToQB;
                window.Workflow.m_BtnAcceptAddToQB.PerformClick();

                // Element returns the first Line of each recorded transaction.
                XElement transfer = window.Recorded("CK-6").Element("Line");
                XElement fee = window.Recorded("CK-8").Element("Line");
                Assert.Equal(new[] { "Savings", "500.00" }, new[] { (string)transfer.Attribute("Account"), (string)transfer.Attribute("Amount") });
                Assert.Equal(new[] { "Bank Service Charges", "15.00" }, new[] { (string)fee.Attribute("Account"), (string)fee.Attribute("Amount") });
                // None of these steps may raise a message box.
                Assert.Empty(window.Messages);
            }

            using (Window window = new Window("visa.xml"))
            {
                // A credit whose first split line is left empty records the line below it.
                window.Select("VI-6");
                window.Workflow.m_ctrlSimpleTransaction.ShowDetailsGrid();
                DataGridView splits = window.Workflow.m_ctrlSimpleTransaction.m_DataGridViewExpenses;
                // Clearing the first row's amount makes it the empty split line.
                splits.Rows[0].Cells["AmountGridTextBox"].Value = null;
                splits.Rows[1].Cells["AccountGridComboBox"].Value = "Office Supplies";
                splits.Rows[1].Cells["AmountGridTextBox"].Value = "12.49";
                // Moves the current cell off row 1 before the click.
                splits.CurrentCell = splits.Rows[0].Cells[0];
                window.Workflow.m_BtnAcceptAddToQB.PerformClick();

                XElement credit = window.Recorded("VI-6").Element("Line");
                Assert.Equal(new[] { "Office Supplies", "12.49" }, new[] { (string)credit.Attribute("Account"), (string)credit.Attribute("Amount") });
            }
        }

        [Fact]
        public void AddMultipleAddsTheRowsTickedWithTheMouse()
        {
            using (Window window = new Window("checking.xml"))
            {
                window.Find<Button>(window.Workflow, "m_BtnAddMultiple").PerformClick();
                // Takes the last open form as the one the AddMultiple request opened. Its single
                // control is the add-multiple view.
                Control addMultiple = Application.OpenForms.Cast<Form>().Last().Controls[0];
                DataGridView unmatched = window.Find<DataGridView>(addMultiple, "m_DataGridViewQBEntryUnmatched");
                // The row is found by its download ID, so the test does not depend on the grid's
                // row order.
                int nRow = unmatched.Rows.Cast<DataGridViewRow>().First(r => "CK-8".Equals(r.Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value)).Index;

                // Column 0 is the tick column.
                Click(unmatched, 0, nRow);
                // A bank PAYMENT row is recorded as the check its grid holds, not as a bill payment.
                Click(unmatched, 0, unmatched.Rows.Cast<DataGridViewRow>().First(r => "CK-5".Equals(r.Cells[UIData.strAddMultipleColumnNameUnmatchedDownloadedTxnID].Value)).Index);
                // Shift+Tab in the matched list goes to the row above.
                DataGridView matched = window.Find<DataGridView>(addMultiple, "m_DataGridViewQBEntryMatched");
                matched.Focus();
                // Starting from row 1's Add cell, Shift+Tab must move the current cell to row 0.
                matched.CurrentCell = matched.Rows[1].Cells[UIData.strAddMultipleColumnNameMatchedAdd];
                OLB.SendKey(addMultiple, Keys.Shift | Keys.Tab);
                Application.DoEvents();
                Assert.Equal(0, matched.CurrentCell.RowIndex);
                window.Find<Button>(addMultiple, "m_BtnAddSelected").PerformClick();

                // The tick cell holds the string "True", not a bool.
                Assert.Equal(bool.TrueString, unmatched.Rows[nRow].Cells[0].Value);
                Assert.Equal("15.00", (string)window.Recorded("CK-8").Element("Line").Attribute("Amount"));
                // CK-2 is recorded without being clicked here, while CK-9 must not be recorded.
                Assert.NotNull(window.Recorded("CK-2"));
                Assert.Equal("Check", (string)window.Recorded("CK-5").Attribute("Type"));
                Assert.Null(window.Recorded("CK-9"));
            }
        }

        [Fact]
        public void NeitherPayingAnOpenBillInsteadNorTheEditCommandLeavesChangesToDiscard()
        {
            // AnswerYes lets the open-bills question be accepted, so the bill table fills.
            using (Window window = new Window("checking.xml") { AnswerYes = true })
            {
                window.Select("CK-9");
                ComboBox payee = window.Workflow.m_ctrlSimpleTransaction.m_ComboBoxQBNames;
                window.Workflow.ActiveControl = payee;
                payee.Text = "Flour Mill Supply";
                window.Workflow.ActiveControl = window.Workflow.m_BtnAcceptAddToQB;
                // Waits at most 50 × 20 ms, about one second, for the bill rows, pumping messages
                // so the dialog timer and any queued work can run.
                for (int i = 0; i < 50 && window.Workflow.m_ctrlBillPaymentTable.m_DataGridView.Rows.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal("Flour Mill Supply", window.Workflow.m_ctrlBillPaymentTable.m_ComboBoxVendor.Text);
                Assert.Equal(2, window.Workflow.m_ctrlBillPaymentTable.m_DataGridView.Rows.Count);

                window.Select("CK-8");
                OLB.SendCommand(window.Workflow, OLB.MI_EDIT);
                window.Select("CK-6");

                // Only these two captions may appear. A question about discarding changes, when
                // moving from CK-9 to CK-8 or from CK-8 to CK-6, would add a third.
                Assert.Equal(new[] { "Open Bills", "Edit Transaction" }, window.Messages);
            }
        }

        [Fact]
        public void AfterFinishLaterTheWindowAndItsGridsOpenAsTheUserLeftThem()
        {
            // The bounds set in the first window, compared against the second window.
            Rectangle left;
            try
            {
                using (Window window = new Window("savings.xml"))
                {
                    window.Form.Bounds = new Rectangle(30, 20, 1000, 640);
                    left = window.Form.Bounds;
                    PelbeTec.DataGridViewCustomSort bills = window.Workflow.m_ctrlBillPaymentTable.m_DataGridView;
                    bills.Sort(bills.Columns["BillAmountDue"], ListSortDirection.Descending);
                    // Finish later closes the window through the host handler, hiding the form.
                    window.Workflow.m_BtnFinishLater.PerformClick();
                    Assert.False(window.Form.Visible);
                }
                // A fresh window must restore the bounds and the bill grid's sort from the saved
                // settings.
                using (Window window = new Window("savings.xml"))
                {
                    PelbeTec.DataGridViewCustomSort bills = window.Workflow.m_ctrlBillPaymentTable.m_DataGridView;
                    // Lets the restored layout apply before it is read.
                    Application.DoEvents();

                    Assert.Equal(left, window.Form.Bounds);
                    Assert.Equal("BillAmountDue", bills.GetCurrentSortColumn().Name);
                    Assert.Equal(ListSortDirection.Descending, bills.GetCurrentSortDirection());
                }
            }
            finally
            {
                // Resets the saved settings even when an assertion fails, so the bounds and sort
                // stored here do not carry into other tests.
                OLB_Workflow.Properties.Settings.Default.Reset();
            }
        }
    }
}
