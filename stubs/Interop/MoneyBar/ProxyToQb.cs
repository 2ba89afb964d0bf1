// Stand-in for the native host's bridge that the consolidated email window calls (020's ProxyToQb). The
// host keeps the mail message: the transactions to send per customer. It takes a transaction only when
// its money bar data (moneybar/transactions.xml) holds it for that customer, and records the message.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Interop;

namespace QBMoneyBar.Utils
{
    public class ProxyToQb
    {
        /// <summary>The host's mail message: "customer record number/transaction id" entries, as the host keys them.</summary>
        public static readonly List<string> MailMessage = new List<string>();

        public bool AddTransactionToMailMessage(int emailGroupNumber, int transactionId, string transactionType)
        {
            bool known = XDocument.Load(HostData.PathOf("moneybar/transactions.xml")).Root.Elements("Customer")
                .Where(c => (int)c.Attribute("RecNum") == emailGroupNumber)
                .Elements("Transaction").Any(t => (int)t.Attribute("TransId") == transactionId);
            string entry = emailGroupNumber + "/" + transactionId;
            if (known && !MailMessage.Contains(entry))
                MailMessage.Add(entry);
            return known;
        }

        public void RemoveTransactionFromMailMessage(int emailGroupNumber, int transactionId, string transactionType)
        {
            MailMessage.Remove(emailGroupNumber + "/" + transactionId);
        }
    }
}
