/*
 * Drives the bridge's exported entries in Module1 the way the host does and checks that the data
 * lands in the managed singletons behind them: leads, the alerts pane, the doc center, the money
 * bar, the payment center, the calendar, sync and the dashboard. Each test builds native objects
 * with New and native strings with W, hands their addresses to the entries, then asserts on the
 * managed side. The singletons outlive a test, so most tests clear or reset the one they check
 * before using it. B7 and B8 put back the host data folder and the hidden alerts in finally
 * blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Interop;
using Interop.DataSync;
using Intuit.IntuitSyncManager.SyncManagerClientLib;
using Intuit.IntuitSyncManager.SyncManagerProxy.ServiceClient;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// The bridge's entries as the host drives them: its objects on the 32-bit process's heap (Module1.@new), whose
    /// 4-byte slots the bridge fills with addresses and reads back.
    /// </summary>
    public unsafe class BridgeSlotTests
    {
        /// <summary>
        /// Copies s into a zero-terminated UTF-16 buffer of (Length + 1) * 2 bytes from
        /// Module1.@new, so "Ann" takes 8 bytes: A, n, n, 0. A null string stays a null pointer,
        /// which B2 uses to send a bill without a balance.
        /// </summary>
        private static char* W(string s)
        {
            if (s == null)
                return null;
            char* p = (char*)Module1.@new((uint)(s.Length + 1) * 2);
            for (int i = 0; i < s.Length; i++)
                p[i] = s[i];
            p[s.Length] = '\0';
            return p;
        }

        /// <summary>
        /// size is the byte count handed to Module1.@new and T only types the pointer. Objects
        /// larger than one 4-byte slot need the size passed, as with the 8 bytes for the doc center
        /// common state and the 28 for std.string.
        /// </summary>
        private static T* New<T>(uint size = 4) where T : unmanaged
        {
            return (T*)Module1.@new(size);
        }

        [DllImport("FeaturesBridge.dll")]
        private static extern void FeaturesBridgeSetHiddenAlerts(string alerts);

        [Fact]
        public void B1LeadsTheHostAddsReachTheRepositoryAndContactsGoToTheConvertedLead()
        {
            // Resets the managed repository first, so the two leads asserted below are only the
            // ones this test adds.
            LeadCenter.Model.LeadRepository.CoFileClosed();
            var repository = Module1.LeadRepository_Construct(New<Module1.LeadRepository>());
            Module1.LeadItemCollection* leads = Module1.LeadRepository_GetLeadItems(repository);
            // Each tuple is a lead id, a name and a number. Lake Supply's 40 is the number the
            // contacts, UnConvertLead and GetConvertedCustomerLeadID are given below; Hill Farm
            // has 0.
            foreach (var lead in new[] { Tuple.Create(1, "Lake Supply", 40), Tuple.Create(2, "Hill Farm", 0) })
            {
                var item = Module1.LeadItem_Construct(New<Module1.LeadItem>(), Module1.LeadItemWrapper_Construct(New<Module1.LeadItemWrapper>(), lead.Item1, W(lead.Item2), lead.Item3));
                Module1.LeadItemCollection_Add(leads, item);
                // The native item is destroyed straight after Add, yet the count asserted below
                // shows the collection still holds both leads.
                Module1.LeadItem_Destruct(item);
            }
            Module1.AddCustomerContact(W("Ann"), W("Lee"), 40, false);
            // The contact passed true is listed first: the assertion expects Bo Ray ahead of Ann
            // Lee, though Ann Lee was added first.
            Module1.AddCustomerContact(W("Bo"), W("Ray"), 40, true);
            // Index 2 is past the last of the two leads, and the count asserted below is still 2.
            Module1.LeadItemCollection_RemoveAt(leads, 2);

            Assert.Equal(2, Module1.GetNumberOfLeads());
            Assert.Equal(new[] { "Bo Ray", "Ann Lee" }, LeadCenter.Model.LeadRepository.Instance.LeadItems[0].Contacts);
            // 99 is given to no lead or contact here, and the call returns false.
            Assert.False(Module1.RefreshMoreLeadContacts(99));
            Module1.UnConvertLead(40);
            // After UnConvertLead(40), the repository reports 0 as the converted lead for 40.
            Assert.Equal(0, Module1.LeadRepository_GetConvertedCustomerLeadID(repository, 40));
            Module1.LeadRepository_Destruct(repository);
        }

        [Fact]
        public void B2TheAlertsPaneTakesTheHostsTransactionOnceAndNotOneMissingAString()
        {
            var alerts = LeftNavigationPane.AlertsAndNotifications.Model.AlertsAndNotificationsFactory.GetAlertsAndNotificationsOperations();
            alerts.RemoveAll();
            // Builds a bill that varies only in its id and balance. Each call allocates a fresh
            // native transaction, so two calls with the same id are separate objects carrying
            // equal data.
            LNPQBTransaction* Bill(string id, string balance) => Module1.LNPQBTransaction_Construct(New<LNPQBTransaction>(), W("BILL"), W(id), W("1001"), W("Lake Supply"), W("7"),
                W("250.00"), W(balance), W(""), W("2026-12-20"), W(""), W("Open"), W(""), W(""), W("Payables"), W(""));

            Assert.True(Module1.AddAlertTransaction(null, Bill("42", "250.00")));
            // A second add with id 42 is refused, so the pane keeps one row for that id.
            Assert.False(Module1.AddAlertTransaction(null, Bill("42", "250.00")));
            // W(null) passes a null balance, and this bill is refused.
            Assert.False(Module1.AddAlertTransaction(null, Bill("43", null)));
            Assert.True(Module1.UpdateAlertTransaction(null, Bill("42", "100.00")));
            // The row text shows the updated balance as $100.00 and the due date 2026-12-20
            // rewritten as 12/20/2026.
            Assert.Equal("        Lake Supply   $100.00   #1001   BILL   12/20/2026   ", Assert.Single(alerts.Transactions).ToString());
            // The delete succeeds even though its balance is empty and so differs from the stored
            // 100.00.
            Assert.True(Module1.DeleteAlertTransaction(null, Bill("42", "")));
            Assert.Empty(alerts.Transactions);
        }

        [Fact]
        public void B3DocumentsAndTheRecommendationReachTheDocCenterAndTheCommonStateIsDestroyed()
        {
            DocCenterUI.ViewModel.DocCenterViewModel.Instance.DocItems.Clear();
            var viewModel = Module1.ConstructDocCenterViewModel(New<Module1.DocCenterViewModel>());
            // The common state gets 8 bytes, two 4-byte slots, while the other objects here get
            // one.
            var state = Module1.InitDocCenterCommonState(New<Module1.DocCenterCommonState>(8));
            var item = Module1.ConstructDocItem(New<Module1.DocItem>(), Module1.ConstructDocItemWrapper(New<Module1.DocItemWrapper>()));
            Module1.SetDocItemName(item, W("lease.pdf"));
            Module1.AddDocItem(Module1.GetDocCenterDocItems(viewModel), item);
            // Index 1 is past the only item, and the count asserted below is still 1.
            Module1.RemoveDocItemAt(Module1.GetDocCenterDocItems(viewModel), 1);
            Module1.SetRecommendationHeaderTitle(Module1.GetDocRecommendation(state), W("Go paperless"));

            Assert.Equal(1, Module1.GetDocItemCount(Module1.GetDocCenterDocItems(viewModel)));
            Assert.Equal("lease.pdf", Assert.Single(DocCenterUI.ViewModel.DocCenterViewModel.Instance.DocItems).Name);
            Assert.Equal("Go paperless", DocCenterUI.ViewModel.DocCenterCommonState.Instance.DocRecommendations.HeaderTitle);
            Module1.DestroyDocItem(item);
            Module1.DestroyDocCenterViewModel(viewModel);
            Module1.DestroyDocCenterCommonState(state);
        }

        [Fact]
        public void B4IncomeTransactionsAndEmailInformationReachTheMoneyBar()
        {
            var cache = QBMoneyBar.DataAccess.QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData;
            // Empties the money bar's estimate cache, so Assert.Single below counts only this
            // test's entity.
            cache.ReleaseMoneyBarEntityFactory();
            var transaction = Module1.InitQBAllIncomeTransaction(New<Module1.QBAllIncomeTransaction>(), Module1.InitQBAllIncomeTransactionWrapper(New<Module1.QBAllIncomeTransactionWrapper>()));
            Module1.SetIncomeTransactionId(transaction, 102);
            Module1.SetIncomeTransactionTotal(transaction, W("980.00"));
            Module1.SetTransactionActive(transaction, true);
            Module1.AddNewTxnEntity(null, Module1.GetQBAllIncomeTransactionWrapper(transaction));
            // The same wrapper is added twice, and the cache still ends up with one entity.
            Module1.AddNewTxnEntity(null, Module1.GetQBAllIncomeTransactionWrapper(transaction));
            var emailInformation = New<IntPtr>();
            *(int*)emailInformation = (int)Module1.SysAllocString(W("<EmailCInformation CompanyName=\"Acme Supplies\" />"));

            Assert.True(Module1.SetEmailInformation((char**)emailInformation));
            QBMoneyBar.Model.QBAllIncomeTransactionEntity entity = Assert.Single(cache.Transactions);
            Assert.True(entity.IsActive);
            // The text "980.00" arrives as the decimal 980.
            Assert.Equal(980m, entity.Total);
            Assert.Equal("Acme Supplies", QBMoneyBar.Model.EmailCModelXml.Instance.CompanyNameForEmail);
            Module1.DestroyQBAllIncomeTransaction(transaction);
        }

        [Fact]
        public void B5CustomersWithTheirInvoicesReachThePaymentCenter()
        {
            PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.PaymentItems.Clear();
            var viewModel = Module1.InitPaymentCenterViewModel(New<Module1.PaymentCenterViewModel>());
            var item = Module1.InitPaymentItem(New<Module1.PaymentItem>(), Module1.InitPaymentItemWrapper(New<Module1.PaymentItemWrapper>()));
            Module1.SetPaymentItemName(item, W("Blue Cafe"));
            // PaymentItemContainsInvoice below finds the first argument, 101, while the invoice's
            // Number comes out as the last argument, 1001.
            Module1.AddPaymentItemInvoice(item, W("101"), W("INVOICE"), W("03/01/2024"), W("03/31/2024"), W("12"), W("250.00"), W("1001"));
            Module1.AddPaymentItemToCollection(Module1.GetPaymentItemCollection(viewModel), item);
            // Index 1 is past the only item, and the count asserted below is still 1.
            Module1.RemovePaymentItemAt(Module1.GetPaymentItemCollection(viewModel), 1);

            Assert.True(Module1.PaymentItemContainsInvoice(item, W("101")));
            Assert.Equal(1, Module1.GetPaymentItemCollectionCount(Module1.GetPaymentItemCollection(viewModel)));
            Assert.Equal("1001", Assert.Single(Assert.Single(PaymentCenter.ViewModel.PaymentCenterViewModel.Instance.PaymentItems).Invoices).Number);
            Module1.DestroyPaymentItem(item);
            Module1.DestroyPaymentCenterViewModel(viewModel);
        }

        [Fact]
        public void B6ACalendarTransactionPaidLaterLeavesTheDueListAndOneWithABadDateIsRefused()
        {
            QBCalendar.ViewModel.CalendarViewModel calendar = QBCalendar.ViewModel.CalendarViewModel.Instance;
            calendar.EnteredTransactions.Clear();
            calendar.DueTransactions.Clear();
            // Builds an invoice that differs only in its paid status and its due date.
            Module1.QBTransaction* Invoice(string paid, string dueDate) => Module1.cfw(New<Module1.QBTransaction>(), W("INVOICE"), W("8"), W("1001"), W("Blue Cafe"), W("250.00"),
                W("250.00"), W("2026-12-01"), W(dueDate), W(""), W(paid), W(""), W(""), W("Receivables"), W(""));

            Assert.True(Module1.AddEnteredTxn(null, Invoice("Open", "2026-12-31")));
            Assert.True(Module1.AddDueTxn(null, Invoice("Open", "2026-12-31")));
            // A day-first due date is refused, while the year-first date in the line above is
            // taken.
            Assert.False(Module1.AddDueTxn(null, Invoice("Open", "31/12/2026")));
            // Marking the invoice Paid empties the due list and changes PaidStr on the entered
            // transaction, as the assertions below check.
            Assert.True(Module1.NotifyTransactionModified(null, Invoice("Paid", "2026-12-31")));

            Assert.Empty(calendar.DueTransactions);
            Assert.Equal("Paid", Assert.Single(calendar.EnteredTransactions).PaidStr);
        }

        [Fact]
        public void B7SyncStartsForTheSignedInUserWhoseTokensTheHostReadsAndNoticesGoToTheService()
        {
            string hostData = HostData.Folder;
            string folder = Path.Combine(Path.GetTempPath(), "bridge-" + Guid.NewGuid().ToString("N"));
            // Copies the two data files into a fresh temp folder and points HostData.Folder at it.
            // The finally block restores the folder and deletes the copy.
            foreach (string file in new[] { "datasync/acme.xml", "identity/identity.ini" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.Copy(Path.Combine(hostData, file), Path.Combine(folder, file));
            }
            HostData.Folder = folder;
            SyncManagerClient.Requests.Clear();
            var identity = New<Module1.QBIdentityManagerCPPWrapper>();
            // The std.string gets 28 bytes, and AnsiStringTidy in finally releases what it holds.
            var tokens = Module1.AnsiStringConstruct(New<std.@string>(28), (sbyte*)New<byte>());
            try
            {
                CompanyFileHost.Open("acme");
                Module1.RemoveUserIdentity(identity);
                // After RemoveUserIdentity no tokens can be read, so the tokens read below are
                // there only after StartCompanyFileSync.
                Assert.False(Module1.GetOauthTokenString(identity, tokens));

                Assert.True(Module1.StartCompanyFileSync(identity));

                Assert.True(Module1.GetOauthTokenString(identity, tokens));
                // The first 4 bytes of the std.string hold the address of its characters. They are
                // read as a 32-bit int, and the text is built from that address.
                Assert.StartsWith("AccessKey=qyprdAcmeAccessKey0001&AccessKeySecret=", new string((sbyte*)*(int*)tokens));
                // Exactly one sync request is made; it carries the same access key and ends with
                // an empty flow.
                Assert.EndsWith(" accessKey=qyprdAcmeAccessKey0001 flow=", Assert.Single(SyncManagerClient.Requests));
                Module1.NotifyCompanyFileClosed(null, 4321, W("C:\\Acme.qbw"));
                // Dispatched is a static list that keeps every message of the run, so the test
                // takes the last message rather than the only one.
                Assert.Equal("C:\\Acme.qbw", ((CompanyFileClosedMessage)Message.Dispatched.Last()).CompanyFilePath);
            }
            finally
            {
                Module1.AnsiStringTidy(tokens);
                CompanyFileHost.Close();
                HostData.Folder = hostData;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void B8TheDashboardShowsTheAlertsTheHostDoesNotHideAndItsReportedConflict()
        {
            // Hides one alert for this test only. The finally block resets the hidden list to
            // empty, so the setting does not carry over to later calls.
            FeaturesBridgeSetHiddenAlerts("qb_memory_usage");
            try
            {
                Assert.Equal(new[] { "qb_olb_backup_status" }, Module1.GetVisibleAlerts());
            }
            finally
            {
                FeaturesBridgeSetHiddenAlerts("");
            }
            // Conflict info with text and a 1 makes the dashboard report a sync error. Setting it
            // back to empty strings and zeros clears it.
            Module1.DashboardSetConflictResolutionToolInfo(W("2 conflicts"), W("http://127.0.0.1/crt"), W("Resolve"), 1, 0);
            Assert.True(Module1.DashboardHasSyncError());
            Module1.DashboardSetConflictResolutionToolInfo(W(""), W(""), W(""), 0, 0);
            Assert.False(Module1.DashboardHasSyncError());
        }
    }
}
