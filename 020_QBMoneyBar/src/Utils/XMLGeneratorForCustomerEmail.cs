/*
 * Produces the XML for one customer's email. The customer's EmailGroup is looked up by record
 * number and checked for transactions to send. If there are any, XMLCreator serialises the group
 * under a "QBEmailInfoCollection" node; the subclass gets its groups from the model passed to its
 * constructor.
 */
using System;


using QBMoneyBar.Items;
using QBMoneyBar.Model;
using QBMoneyBar.ViewModel;

namespace QBMoneyBar.Utils
{
    internal abstract class XMLGeneratorForCustomerEmailBase
    {
        protected abstract EmailGroup GetCustomerGroup(int customerRecordNumber);

        protected abstract bool TransactionsToSend(EmailGroup emailGroup);

        protected abstract string GenerateXML(EmailGroup emailGroup);

        public string Process(int customerRecordNumber)
        {
            var emailGroup = GetCustomerGroup(customerRecordNumber);

            // An unknown record number throws ArgumentOutOfRangeException. A known customer with
            // nothing to send returns null rather than XML, so callers must handle both outcomes.
            if (emailGroup != null)
            {
                string xmlCustomerGroup = null;

                if (TransactionsToSend(emailGroup))
                {
                    xmlCustomerGroup = GenerateXML(emailGroup);
                }

                return xmlCustomerGroup;
            }
            else
            {
                throw new ArgumentOutOfRangeException("customerRecordNumber in QBMoneyBarEmailCViewModel::XmlForTransactionsToBeEmailed");
            }
        }
    }

    internal class XMLGeneratorForCustomerEmail : XMLGeneratorForCustomerEmailBase
    {
        public XMLGeneratorForCustomerEmail(EmailCModelXml model)
        {
            this.Model = model;
        }

        protected override EmailGroup GetCustomerGroup(int customerRecordNumber)
        {
            return Model.GetEmailGroupForCustomer(customerRecordNumber);
        }

        protected override bool TransactionsToSend(EmailGroup emailGroup)
        {
            // Only a count of exactly zero means nothing to send; any other value leads to XML
            // being generated.
            return emailGroup.TransactionsToSend != 0;
        }

        protected override string GenerateXML(EmailGroup emailGroup)
        {
            var xmlCreator = new XMLCreator();

            // The root node is created first and the group's email information is attached under
            // it, then the whole document is returned as text.
            var customerNode = xmlCreator.CreateCustomerNode("QBEmailInfoCollection");
            xmlCreator.CreateEmailInformationNode(customerNode, emailGroup);

            return xmlCreator.ToString();
        }

        private EmailCModelXml Model
        {
            get;
            set;
        }
    }
}
