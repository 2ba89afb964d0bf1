using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using QBMoneyBar.Items;

namespace QBMoneyBar.Model
{
    /// <summary>
    /// The consolidated email's data: the host's email information (RawEmailCInformation,
    /// `<EmailCInformation CompanyName=".." CompanyWebsite=".."><Customer Name=".." To=".." .../>`)
    /// and the email groups built from it, one per customer.
    /// </summary>
    public class EmailCModelXml
    {
        private static readonly EmailCModelXml _instance = new EmailCModelXml();
        private string _rawEmailCInformation;

        private EmailCModelXml()
        {
            EmailGroups = new ObservableCollection<EmailGroup>();
        }

        public static EmailCModelXml Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// New email information starts a new consolidated email: the groups built so far go.
        /// </summary>
        public string RawEmailCInformation
        {
            get { return _rawEmailCInformation; }
            set
            {
                _rawEmailCInformation = value;
                XElement root = XElement.Parse(value);
                CompanyNameForEmail = (string)root.Attribute("CompanyName");
                CompanyWebsite = (string)root.Attribute("CompanyWebsite");
                EmailGroups.Clear();
            }
        }

        public string CompanyNameForEmail { get; private set; }

        public string CompanyWebsite { get; private set; }

        public ObservableCollection<EmailGroup> EmailGroups { get; private set; }

        /// <summary>
        /// The group of the customer with this record number, or null.
        /// </summary>
        public EmailGroup GetEmailGroupForCustomer(int customerRecordNumber)
        {
            return EmailGroups.FirstOrDefault(g => g.RecNum == customerRecordNumber);
        }
    }
}
