/*
 * Calls the bridge's calendar and money-bar entries with a null first argument. It checks what
 * reaches the FeaturesBridge log and the money bar's customer repository. The calendar test sets
 * its values, then sends hook message 2 while the running flag is set. The money-bar test loads a
 * customer list, then applies an update and a delete.
 */
using System.Collections.Generic;
using QBMoneyBar.Model;
using Xunit;

namespace Tests.Bridge
{
    /// <summary>
    /// The calendar's preferences saved as it closes, and the customers the money bar hands
    /// to the consolidated email.
    /// </summary>
    public unsafe class CalendarAndMoneyBarTests
    {
        [Fact]
        public void TheCalendarSavesTheViewAndPanelTheHostGaveWhenItCloses()
        {
            // The 3 and 2 given in these two calls are the numbers the final log line must show,
            // in that order.
            Assert.True(Module1.CalendarSetView(null, 3, 1));
            Assert.True(Module1.CalendarSetPanelState(null, 2, 0));
            fixed (char* wrong = "March 1")
            {
                // A date not in the form the entry expects is refused with false.
                Assert.False(Module1.SetCalenderSystemDate(null, wrong));
            }
            Module1.SetCalendarRunning(true);

            bool handled = false;
            // Message 2 while running clears the flag and writes the saved calendar state to the
            // log.
            Module1.CalendarWindowHook(System.IntPtr.Zero, 2, System.IntPtr.Zero, System.IntPtr.Zero, ref handled);

            Assert.False(Module1.IsCalendarRunning());
            Assert.EndsWith("SaveQBCalendarState 3 2\n", FeaturesBridge.Log());
        }

        [Fact]
        public void CustomersFromTheHostReachTheConsolidatedEmailsList()
        {
            // The list is taken before the calls and checked after, so the entries must change
            // this same list object rather than replace it.
            List<QBAllCustomerNameEntity> customers = QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList;
            fixed (char* all = "<Customers><Customer Name=\"Blue Cafe\" RecNum=\"12\"/><Customer Name=\"Hill Farm\" RecNum=\"15\"/></Customers>",
                renamed = "<Customer Name=\"Blue Cafe Ltd\" RecNum=\"12\"/>", gone = "<Customer Name=\"Hill Farm\" RecNum=\"15\"/>")
            {
                Module1.SetAllCustomerNameXml(null, all);
                // Code 1 with the same RecNum 12 renames that entry, and code 2 removes RecNum 15,
                // leaving one customer.
                Module1.AddUpdateDeleteCustomerName(null, renamed, 1);
                Module1.AddUpdateDeleteCustomerName(null, gone, 2);
            }

            QBAllCustomerNameEntity customer = Assert.Single(customers);
            Assert.Equal("Blue Cafe Ltd", customer.CustomerFullName);
            Assert.Equal(12, customer.RecNum);
        }
    }
}
