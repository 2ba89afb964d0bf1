using System.Collections.Generic;
using QBCalendar.Model;
using QBCalendar.ViewModel;
using QBMoneyBar.DataAccess;
using QBMoneyBar.Model;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// B6 and B4: the calendar's transactions and preferences, the money bar's transaction cache and
    /// the customers it hands to the consolidated email.
    /// </summary>
    public unsafe class CalendarAndMoneyBarTests
    {
        private static QBTransaction Invoice(string id, string paid)
        {
            return new QBTransaction { TxnTypeStr = "INVOICE", QBUniqueID = id, PaidStr = paid, DueDateStr = "2026-03-01", ObjectConstructed = true };
        }

        [Fact]
        public void ACalendarTransactionPaidLaterLeavesTheDueListAndDeletedLeavesBoth()
        {
            CalendarViewModel calendar = CalendarViewModel.Instance;
            calendar.EnteredTransactions.Clear();
            calendar.DueTransactions.Clear();

            Assert.True(calendar.AddEnteredTxn(Invoice("8", "Open")));
            Assert.False(calendar.AddEnteredTxn(Invoice("8", "Open")));
            Assert.True(calendar.AddDueTxn(Invoice("8", "Open")));
            Assert.False(calendar.AddDueTxn(new QBTransaction { TxnTypeStr = "CHECK", QBUniqueID = "9", ObjectConstructed = true }));
            calendar.NotifyTransactionModified(Invoice("8", "Paid"));
            Assert.Empty(calendar.DueTransactions);
            Assert.Equal("Paid", Assert.Single(calendar.EnteredTransactions).PaidStr);
            calendar.NotifyTransactionDeleted(Invoice("8", ""));
            Assert.Empty(calendar.EnteredTransactions);
        }

        [Fact]
        public void TheCalendarSavesTheViewAndPanelTheHostGaveWhenItCloses()
        {
            Assert.True(Module1.CalendarSetView(null, 3, 1));
            Assert.True(Module1.CalendarSetPanelState(null, 2, 0));
            fixed (char* wrong = "March 1")
            {
                Assert.False(Module1.SetCalenderSystemDate(null, wrong));
            }
            Module1.SetCalendarRunning(true);

            bool handled = false;
            Module1.CalendarWindowHook(System.IntPtr.Zero, 2, System.IntPtr.Zero, System.IntPtr.Zero, ref handled);

            Assert.False(Module1.IsCalendarRunning());
            Assert.EndsWith("SaveQBCalendarState 3 2\n", FeaturesBridge.Log());
        }

        [Fact]
        public void MoneyBarCacheKeepsOneEntityPerTransactionAndTellsTheBarWhenItChanges()
        {
            QBMoneyBarEntityData cache = QBMoneyBarEntityFactory.QBMoneyBarEstimateEntityData;
            cache.ReleaseMoneyBarEntityFactory();
            int changes = 0;
            cache.CacheListChanged += (s, e) => changes++;
            int root;
            Module1.QBAllIncomeTransactionWrapper* wrapper = Module1.InitQBAllIncomeTransactionWrapper((Module1.QBAllIncomeTransactionWrapper*)&root);
            QBAllIncomeTransactionEntity estimate = Module1.GetQBAllIncomeTransaction(wrapper);
            estimate.TransId = 102;
            estimate.TotalAsString = "980.00";

            Module1.AddNewTxnEntity(null, wrapper);
            Module1.AddNewTxnEntity(null, wrapper);
            cache.UpdateTxnEntity(new QBAllIncomeTransactionEntity { TransId = 102, TotalAsString = "990.00" });
            Assert.Equal(990m, Assert.Single(cache.Transactions).Total);
            Module1.DeleteTxnEntity(null, 7);
            Module1.DeleteTxnEntity(null, 102);
            Module1.FreeTransactionEntityRoot((Module1.AllIncomeTransactionEntityRoot*)wrapper);

            Assert.Empty(cache.Transactions);
            Assert.Equal(4, changes);
        }

        [Fact]
        public void CustomersFromTheHostReachTheConsolidatedEmailsList()
        {
            List<QBAllCustomerNameEntity> customers = QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList;
            fixed (char* all = "<Customers><Customer Name=\"Blue Cafe\" RecNum=\"12\"/><Customer Name=\"Hill Farm\" RecNum=\"15\"/></Customers>",
                renamed = "<Customer Name=\"Blue Cafe Ltd\" RecNum=\"12\"/>", gone = "<Customer Name=\"Hill Farm\" RecNum=\"15\"/>")
            {
                Module1.SetAllCustomerNameXml(null, all);
                Module1.AddUpdateDeleteCustomerName(null, renamed, 1);
                Module1.AddUpdateDeleteCustomerName(null, gone, 2);
            }

            QBAllCustomerNameEntity customer = Assert.Single(customers);
            Assert.Equal("Blue Cafe Ltd", customer.CustomerFullName);
            Assert.Equal(12, customer.RecNum);
        }
    }
}
