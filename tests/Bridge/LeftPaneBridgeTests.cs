/*
 * Feeds the left navigation pane's models through the bridge's exported entries and the pane's
 * factory operations, then checks what the shared models hold. Several tests first clear the model
 * they use, because the operations objects and OpenWindowsModel.Instance carry state between
 * tests. One test runs the host out of process and checks its printed alert.
 */
using LeftNavigationPane.AlertsAndNotifications.Model;
using LeftNavigationPane.Balances.Model;
using LeftNavigationPane.LeftPaneCommon.ViewModel;
using LeftNavigationPane.OpenWindows.Model;
using LeftNavigationPane.QBShortCuts.Model;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// What the host pushes through the bridge into the left navigation pane's models.
    /// </summary>
    public unsafe class LeftPaneBridgeTests
    {
        [Fact]
        public void AlertsDateTakesOnlyTheHostsDateForm()
        {
            fixed (char* today = "2026-01-05", wrong = "05/01/2026")
            {
                // Only the year-month-day form is accepted. The day-first string returns false and
                // leaves Today at the date set just before.
                Assert.True(Module1.SetAlertsDateToday(null, today));
                Assert.False(Module1.SetAlertsDateToday(null, wrong));
            }
            Assert.Equal(new System.DateTime(2026, 1, 5), AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations().Today);
        }

        [Fact]
        public void AToDosNotesFromTheHostAreItsText()
        {
            // Runs the host out of process. "add" sends a to-do with the listed fields, and
            // "update" sends new Notes for it. The printed alert must show the updated note as its
            // text.
            string output = HostRunner.Run("bridge-leftpane", "add", "TxnTypeStr=TODO", "QBUniqueID=5", "ReferenceNumber=", "FullName=", "EntityID=7", "Amount=", "BalanceRemaining=",
                "TxnDateStr=", "DueDateStr=2026-01-31", "Contact=", "PaidStr=Open", "MemoString=", "QtyBuiltString=", "AccountName=", "AccountTo=", "Notes=Call Lake Supply",
                "update", "Notes=Call Lake Supply again");

            Assert.Contains("alert TODO 5, still due: True: [    Call Lake Supply again    TODO   01/31/2026]", output);
        }

        [Fact]
        public void CancelledShortcutChangesGoBackToTheConfirmedList()
        {
            QBIconBarOperations iconBar = QBShortcutsFactory.GetQBIconBarOperations();
            // Home is added and confirmed. The second round removes all, adds two, then cancels,
            // and only the confirmed Home must come back.
            Module1.RemoveAllShortcuts(null);
            iconBar.Add(new ShortcutItem { Title = "Home" });
            Module1.ConfirmShortcutChanges(null);

            Module1.RemoveAllShortcuts(null);
            iconBar.Add(new ShortcutItem { Title = "Bills" });
            iconBar.Add(new ShortcutItem { Title = "Checks" });
            Module1.CancelShortcutChanges(null);

            Assert.Equal("Home", Assert.Single(iconBar.Shortcuts).Title);
        }

        [Fact]
        public void BalancesKeepOneEntryPerAccountId()
        {
            AccountBalancesOperations balances = AccountBalancesFactory.AccountBalancesOperations();
            // The list is cleared first; adding AccountID 7 twice keeps one entry, and Update then
            // sets its balance to 20.00.
            balances.ClearAll();
            balances.Add(new AccountDetails { AccountID = "7", AccountBalance = "10.00" });
            balances.Add(new AccountDetails { AccountID = "7", AccountBalance = "99.00" });
            balances.Update(new AccountDetails { AccountID = "7", AccountBalance = "20.00" });

            Assert.Equal("20.00", Assert.Single(balances.Accounts).AccountBalance);
            Assert.True(balances.IsAccountPresentInBalancesView(new AccountDetails { AccountID = "7" }));
            balances.Delete(new AccountDetails { AccountID = "7" });
            Assert.False(balances.IsAccountPresentInBalancesView(new AccountDetails { AccountID = "7" }));
        }

        [Fact]
        public void OpenWindowsAreRenamedByWindowAndRemovedByLabelAndCleanupEmptiesThePane()
        {
            OpenWindowsModel openWindows = OpenWindowsModel.Instance;
            // The singleton is cleared first, since it keeps items between tests.
            openWindows.Items.Clear();
            fixed (char* invoice = "Create Invoices", renamed = "Invoice 1001", check = "Write Checks")
            {
                // Windows are keyed by number for rename and focus, but RemoveOpenWindow finds
                // them by their label text.
                Module1.AddOpenWindow(null, 11, invoice);
                Module1.AddOpenWindow(null, 12, check);
                Module1.RenameOpenWindow(null, 11, renamed);
                Module1.RemoveOpenWindow(null, check);
            }
            Module1.FocusOpenWindow(null, 11);

            OpenWindowItem item = Assert.Single(openWindows.Items);
            Assert.Equal("Invoice 1001", item.Label);
            Assert.Equal(11, openWindows.FocusedWindow);
            // Cleanup empties the pane's list of windows.
            Module1.CleanupLeftNavPane(null);
            Assert.Empty(openWindows.Items);
        }
    }
}
