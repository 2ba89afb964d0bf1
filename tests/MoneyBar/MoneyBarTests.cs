/*
 * Drives the Money Bar's consolidated email in two ways. The in-process moneybar-email command
 * does the whole send and prints what the host received. The view model opened by
 * Host.Commands.MoneyBar.Open is used for grouping, ticking and the XML built per customer.
 * Customers 12 and 15 come from the data the host loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QBMoneyBar.Items;
using QBMoneyBar.Model;
using QBMoneyBar.Utils;
using QBMoneyBar.ViewModel;
using Xunit;

namespace Tests.MoneyBar
{
    public class MoneyBarTests
    {
        static QBMoneyBarEmailCViewModelWrapper.QBMoneyBarEmailCViewModel Open()
        {
            var viewModel = QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel;
            Host.Commands.MoneyBar.Open(viewModel);
            return viewModel;
        }

        [Fact]
        public void TickedTransactionsAreSentPerCustomer()
        {
            // Ticking 102 and unticking 101 and 201 leaves one transaction for each customer, 102
            // for 12 and 202 for 15. The command names both customers, and MailMessage records
            // customer/transaction pairs with 15 first.
            string output = HostCommand.Run("moneybar-email", "tick:102", "untick:101", "untick:201").Output;

            Assert.Contains("host: ExecuteQBCommand qbw:moneybar_sendconsolidatedemail?12,15", output);
            Assert.Contains("subject: Acme Supplies Invoices/Proposals/Sales Receipts", output);
            Assert.Contains("<Transaction TxnId=\"102\" Type=\"ESTIMATE\" Num=\"E-17\" Date=\"03/04/2024\" Amount=\"980.00\" Attachment=\"Estimate_E-17.pdf\" /></QBEmailInfo>", output);
            Assert.DoesNotContain("TxnId=\"101\"", output);
            Assert.Equal(new[] { "15/202", "12/102" }, ProxyToQb.MailMessage);
        }

        [Fact]
        public void PaymentsShowTheirOpenAmountAsUnappliedUntilPaid()
        {
            TransactionItem payment = Open().Model.GetEmailGroupForCustomer(15).Transactions[0];

            Assert.Equal("Unapplied Payment", payment.TXType);
            Assert.Equal(40.00m, payment.AmountAsDecimal);
            Assert.Equal(new DateTime(2024, 2, 20), payment.CreateDateAsDate);
        }

        [Fact]
        public void ATransactionTheHostRefusesStaysUnticked()
        {
            EmailGroup group = Open().Model.GetEmailGroupForCustomer(12);
            group.AddTransactionItem(group, 999, "Blue Cafe", "INVOICE", "9", DateTime.Today, 1m, "x.pdf", 0, 0);

            // Setting the flag goes to the host, which refuses 999, so the flag reads false again
            // and the count to send stays at 1.
            group.Transactions.Last().TransactionItemSelected = true;

            Assert.False(group.Transactions.Last().TransactionItemSelected);
            Assert.Equal(1, group.TransactionsToSend);
        }

        [Fact]
        public void CustomerXmlIsNullWithNothingTickedAndAnUnknownCustomerThrows()
        {
            var viewModel = Open();
            // Unticking customer 12's first transaction leaves nothing to send, so its XML is
            // null. Customer 99 is not in the loaded data, and asking for it throws instead.
            viewModel.Model.GetEmailGroupForCustomer(12).Transactions[0].TransactionItemSelected = false;

            Assert.Null(viewModel.XmlForTransactionsToBeEmailed(12));
            Assert.Throws<ArgumentOutOfRangeException>(() => viewModel.XmlForTransactionsToBeEmailed(99));
        }

        [Fact]
        public void AnUnsupportedTransactionTypeStopsTheGroups()
        {
            var viewModel = Open();
            var journal = new QBAllIncomeTransactionEntity { TransId = 5, Name = "Blue Cafe", Type = "GENERALJOURNAL" };
            // The payload holds the raw email info, one customer group with a GENERALJOURNAL
            // entry, its index list and its attachment name. That type is refused when the groups
            // are built.
            var payload = Tuple.Create(EmailCModelXml.Instance.RawEmailCInformation,
                (IEnumerable<CustomerGroup>)new[] { new CustomerGroup("Blue Cafe", new[] { journal }) },
                (IEnumerable<IEnumerable<int>>)new[] { new[] { 0 } }, (IEnumerable<IEnumerable<string>>)new[] { new[] { "j.pdf" } });

            Assert.Throws<ArgumentException>(() => viewModel.AddEmailGroupByCustomerSpecific(payload));
        }
    }
}
