/*
 * Describes one business's contact and company details as a single BusinessContact XML element
 * whose data is carried entirely in attributes, each named after its property. Every value is a
 * string, so fields such as HaveEmployees or Zip are neither checked nor converted here; the
 * serializer writes and reads them verbatim.
 */
using System.Xml.Serialization;

namespace SetUp.ViewModel
{
    /// <summary>
    /// Because the data sits in attributes, a property left null is not written to the element and
    /// reads back as null.
    /// </summary>
    [XmlRoot("BusinessContact")]
    public class BusinessContact
    {
        [XmlAttribute("BusinessName")]
        public string BusinessName
        {
            get;
            set;
        }

        [XmlAttribute("FolderPath")]
        public string FolderPath
        {
            get;
            set;
        }

        [XmlAttribute("IndustryListID")]
        public string IndustryListID
        {
            get;
            set;
        }

        [XmlAttribute("IndustryName")]
        public string IndustryName
        {
            get;
            set;
        }

        [XmlAttribute("TaxTypeForPaaf")]
        public string TaxTypeForPaaf
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text, so whatever value the XML carries reaches callers unchanged.
        /// </summary>
        [XmlAttribute("HaveEmployees")]
        public string HaveEmployees
        {
            get;
            set;
        }

        [XmlAttribute("CompanyType")]
        public string CompanyType
        {
            get;
            set;
        }

        [XmlAttribute("LegalName")]
        public string LegalName
        {
            get;
            set;
        }

        /// <summary>
        /// Address1 and Address2 are separate attributes and nothing here joins them.
        /// </summary>
        [XmlAttribute("Address1")]
        public string Address1
        {
            get;
            set;
        }

        [XmlAttribute("Address2")]
        public string Address2
        {
            get;
            set;
        }

        [XmlAttribute("City")]
        public string City
        {
            get;
            set;
        }

        [XmlAttribute("Country")]
        public string Country
        {
            get;
            set;
        }

        /// <summary>
        /// State and StateName are independent attributes; nothing here keeps the two consistent.
        /// </summary>
        [XmlAttribute("State")]
        public string State
        {
            get;
            set;
        }

        [XmlAttribute("StateName")]
        public string StateName
        {
            get;
            set;
        }

        [XmlAttribute("Zip")]
        public string Zip
        {
            get;
            set;
        }

        [XmlAttribute("Phone")]
        public string Phone
        {
            get;
            set;
        }

        [XmlAttribute("Fax")]
        public string Fax
        {
            get;
            set;
        }

        [XmlAttribute("Email")]
        public string Email
        {
            get;
            set;
        }

        [XmlAttribute("Website")]
        public string Website
        {
            get;
            set;
        }

        [XmlAttribute("TaxId")]
        public string TaxId
        {
            get;
            set;
        }
    }
}
