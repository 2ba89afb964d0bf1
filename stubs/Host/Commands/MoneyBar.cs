// Host commands for 020 (money bar consolidated email): the host hands the window its email information
// and the customers' transactions (data/moneybar), the user ticks or unticks transactions, and the
// host takes each customer's XML and the send command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QBMoneyBar.Commands;
using QBMoneyBar.Items;
using QBMoneyBar.Model;
using QBMoneyBar.Utils;
using QBMoneyBar.ViewModel;

namespace Host.Commands
{
    public static class MoneyBar
    {
        /// <summary>The send strategy without the window's freezing of its close box (a WPF window).</summary>
        class HostEmailSending : EmailSendingStrategy
        {
            public void PrepareAndSend()
            {
                PrepareQBCommand();
                Send();
            }
        }

        [Command("moneybar-email", "[tick:TXNID|untick:TXNID]...  build the consolidated email from data/moneybar, tick/untick transactions, print each customer's XML and send, e.g. moneybar-email tick:102 untick:101")]
        static int Email(string[] args)
        {
            var viewModel = QBMoneyBarEmailCViewModelWrapper.Instance.ViewModel;
            viewModel.QBCommandRaised += (command, kind) => Console.WriteLine("host: {0} {1}", kind, command);
            Open(viewModel);
            foreach (EmailGroup group in viewModel.Model.EmailGroups)
            {
                Console.WriteLine("customer {0} #{1} to {2}\n  subject: {3}\n  body: {4}", group.Name, group.RecNum, group.EmailInfo.ToAddress, group.Subject, group.Body.Split('\n')[0]);
                foreach (TransactionItem txn in group.Transactions)
                    Console.WriteLine("  [{0}] {1} {2} {3} {4} {5:0.00} {6}", txn.TransactionItemSelected == true ? "x" : " ", txn.TransactionIdAsString, txn.TXType, txn.DocNumber, txn.CreateDateAsString, txn.AmountAsDecimal, txn.AttachmentName);
            }
            foreach (string arg in args)
            {
                string[] parts = arg.Split(':');
                TransactionItem txn = viewModel.Model.EmailGroups.SelectMany(g => g.Transactions).First(t => t.TransactionIdAsString == parts[1]);
                txn.TransactionItemSelected = parts[0] == "tick";
                Console.WriteLine("{0} {1}: ticked={2}", parts[0], parts[1], txn.TransactionItemSelected);
            }
            Console.WriteLine("host mail message: " + string.Join(" ", ProxyToQb.MailMessage));
            new HostEmailSending().PrepareAndSend();
            foreach (EmailGroup group in viewModel.Model.EmailGroups)
                Console.WriteLine("XML for #{0}: {1}", group.RecNum, viewModel.XmlForTransactionsToBeEmailed(group.RecNum) ?? "(nothing to send)");
            return 0;
        }

        /// <summary>
        /// What the host does when it opens the window: it sets the customers, the email information
        /// and hands over each customer's transactions with their lock states and attachment names.
        /// </summary>
        public static void Open(QBMoneyBarEmailCViewModelWrapper.QBMoneyBarEmailCViewModel viewModel)
        {
            XElement data = XDocument.Load(Interop.HostData.PathOf("moneybar/transactions.xml")).Root;
            List<XElement> customers = data.Elements("Customer").ToList();
            QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList.Clear();
            QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList.AddRange(customers.Select(c =>
                new QBAllCustomerNameEntity { CustomerFullName = (string)c.Attribute("Name"), RecNum = (int)c.Attribute("RecNum") }));
            ProxyToQb.MailMessage.Clear();
            ProxyToQb.MailMessage.AddRange(customers.SelectMany(c => c.Elements("Transaction").Where(t => (int)t.Attribute("Locked") == 1)
                .Select(t => c.Attribute("RecNum").Value + "/" + t.Attribute("TransId").Value)));
            EmailCModelXml.Instance.RawEmailCInformation = File.ReadAllText(Interop.HostData.PathOf("moneybar/emailinfo.xml"));
            var groups = customers.Select(c => new CustomerGroup((string)c.Attribute("Name"), c.Elements("Transaction").Select(t => new QBAllIncomeTransactionEntity
            {
                TransId = (int)t.Attribute("TransId"),
                Name = (string)c.Attribute("Name"),
                Type = (string)t.Attribute("Type"),
                Num = (string)t.Attribute("Num"),
                DateAsString = (string)t.Attribute("Date"),
                AmountDueAsString = (string)t.Attribute("AmountDue"),
                TotalAsString = (string)t.Attribute("Total"),
                Paid = (string)t.Attribute("Paid"),
            }).ToList())).ToList();
            viewModel.AddEmailGroupByCustomerSpecific(Tuple.Create(EmailCModelXml.Instance.RawEmailCInformation, (IEnumerable<CustomerGroup>)groups,
                customers.Select(c => c.Elements("Transaction").Select(t => (int)t.Attribute("Locked"))),
                customers.Select(c => c.Elements("Transaction").Select(t => (string)t.Attribute("Attachment")))));
        }
    }
}
