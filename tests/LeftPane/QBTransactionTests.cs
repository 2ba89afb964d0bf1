/*
 * Checks how a QBTransaction built from the host's strings is judged and shown. An item is valid
 * only with a positive id, a valid due item also needs a due type, and it counts as due only while
 * unpaid. Each test builds its item through FromHost, so every field is set the same way before it
 * is checked.
 */
using LeftNavigationPane.AlertsAndNotifications.Converters;
using LeftNavigationPane.AlertsAndNotifications.Model;
using Xunit;

namespace Tests.LeftPane
{
    public class QBTransactionTests
    {
        // As the host's wrapper fills an item: an empty one, then its string fields.
        private static QBTransaction FromHost(string type, string id, string paid, string dueDate)
        {
            var transaction = new QBTransaction { TxnTypeStr = type, QBUniqueID = id, ReferenceNumber = "1001", FullName = "Lake Supply", BalanceRemaining = "250.00", PaidStr = paid };
            // The due date is assigned after the initializer; the only test that expects FromHost
            // to throw a FormatException differs from the others only in this string.
            transaction.DueDateStr = dueDate;
            return transaction;
        }

        [Fact]
        public void DueBillFromHostStringsIsValidAndShown()
        {
            QBTransaction bill = FromHost("BILL", "42", "Open", "2026-12-20");
            Assert.True(bill.IsValid);
            Assert.True(bill.IsValidDueTxn);
            Assert.True(bill.IsTransactionDue());
            // The line pads each field with spaces, puts a dollar sign on the amount and writes
            // the date month first, so 2026-12-20 shows as 12/20/2026.
            Assert.Equal("        Lake Supply   $250.00   #1001   BILL   12/20/2026   ", bill.ToString());
            Assert.Equal("BILL", bill.GetTypeLevelId());
            Assert.Equal("Bills", LeftNavBarTypeConverters.GetLocalizedTransactionDisplayname(bill.TxnType));
            Assert.Equal(1, bill.GetSortingIndex());
        }

        [Fact]
        public void ItemWithoutPositiveIdOrOfANonDueTypeIsNotADueTransaction()
        {
            // An id of 0 fails IsValid even for a due type, while a CHECK with id 7 is valid but
            // not a due transaction.
            Assert.False(FromHost("INVOICE", "0", "Open", "2026-12-20").IsValid);
            QBTransaction check = FromHost("CHECK", "7", "Open", "2026-12-20");
            Assert.True(check.IsValid);
            Assert.False(check.IsValidDueTxn);
        }

        [Fact]
        public void PaidItemIsNoLongerDue()
        {
            // Paid is the only difference from an open item, and it alone makes IsTransactionDue
            // false.
            Assert.False(FromHost("INVOICE", "9", "Paid", "2026-12-20").IsTransactionDue());
        }

        [Fact]
        public void DateInAnotherFormatIsRefused()
        {
            Assert.ThrowsAny<System.FormatException>(() => FromHost("BILL", "42", "Open", "20-12-2026"));
        }
    }
}
