/*
 * Builds one customer's mail XML. CreateCustomerNode makes and keeps the root,
 * CreateEmailInformationNode adds a QBEmailInfo child under a given node, and ToString writes the
 * kept root. CreateCustomerNode must run before ToString.
 */
using System.Linq;
using System.Xml.Linq;
using ManagedCommon.Utils;
using QBMoneyBar.Items;

namespace QBMoneyBar.Utils
{
    /// <summary>
    /// Writes the XML the host mails from: a root node holding, per customer, the addresses, subject,
    /// body and the ticked transactions with their attachments.
    /// </summary>
    internal class XMLCreator
    {
        private XElement _root;

        public XElement CreateCustomerNode(string name)
        {
            // Each call replaces the kept root, so ToString writes only the latest node.
            _root = new XElement(name);
            return _root;
        }

        public void CreateEmailInformationNode(XElement customerNode, EmailGroup emailGroup)
        {
            EmailCInfo info = emailGroup.EmailInfo;
            // Null addresses are written as empty attributes, since XAttribute rejects a null
            // value. Only transactions whose TransactionItemSelected is true become Transaction
            // children, so with none ticked QBEmailInfo holds just its addresses, subject and
            // body.
            customerNode.Add(new XElement("QBEmailInfo",
                new XAttribute("CustomerName", emailGroup.Name),
                new XAttribute("RecNum", IntConverter.Convert(emailGroup.RecNum)),
                new XAttribute("To", info.ToAddress ?? ""),
                new XAttribute("From", info.FromAddress ?? ""),
                new XAttribute("CC", info.CCAddresses ?? ""),
                new XAttribute("Bcc", info.BccAddresses ?? ""),
                new XElement("Subject", emailGroup.Subject),
                new XElement("Body", emailGroup.Body),
                emailGroup.Transactions.Where(t => t.TransactionItemSelected == true).Select(t => new XElement("Transaction",
                    new XAttribute("TxnId", t.TransactionIdAsString),
                    new XAttribute("Type", t.TXType ?? ""),
                    new XAttribute("Num", t.DocNumber ?? ""),
                    new XAttribute("Date", t.CreateDateAsString),
                    new XAttribute("Amount", t.AmountAsDecimal),
                    new XAttribute("Attachment", t.AttachmentName ?? "")))));
        }

        public override string ToString()
        {
            // DisableFormatting writes the whole tree on one line without indentation.
            return _root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
