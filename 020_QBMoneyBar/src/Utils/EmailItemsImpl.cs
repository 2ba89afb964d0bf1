using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using QBMoneyBar.Items;

namespace QBMoneyBar.Utils
{
    internal static class EmailItemsImpl
    {
        /// <summary>
        /// One EmailCInfo per Customer element of the host's email information, in its order:
        /// `<Customer Name=".." To=".." From=".." CC=".." Bcc=".." Salutation=".."><FromAddress>..</FromAddress></Customer>`.
        /// </summary>
        public static Collection<EmailCInfo> GetEmailItems(string xmlStream)
        {
            var items = new Collection<EmailCInfo>();
            foreach (XElement customer in XElement.Parse(xmlStream).Elements("Customer"))
            {
                var info = new EmailCInfo((string)customer.Attribute("To"), (string)customer.Attribute("From"),
                    customer.Elements("FromAddress").Select(e => e.Value).ToList(), (string)customer.Attribute("CC"),
                    (string)customer.Attribute("Bcc"), (string)customer.Attribute("Salutation"));
                info.Name = (string)customer.Attribute("Name");
                items.Add(info);
            }
            return items;
        }
    }
}
