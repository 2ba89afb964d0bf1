/*
 * Maps a contact for XmlSerializer: each string property becomes the attribute named in its
 * XmlAttribute, and a null property is omitted rather than written empty.
 */
using System.Xml.Serialization;

namespace SetUp.ViewModel
{
    /// <summary>
    /// One imported contact, written as the attributes of a Contact element.
    /// </summary>
    public class Contact
    {
        /// <summary>
        /// The attribute strings, not the property names, set the XML shape: renaming a property
        /// keeps existing XML readable, but changing one of these strings does not.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("CompanyName")]
        public string CompanyName { get; set; }

        [XmlAttribute("Email")]
        public string Email { get; set; }

        [XmlAttribute("FirstName")]
        public string FirstName { get; set; }

        [XmlAttribute("LastName")]
        public string LastName { get; set; }

        [XmlAttribute("ContactName")]
        public string ContactName { get; set; }

        [XmlAttribute("Phone")]
        public string Phone { get; set; }

        [XmlAttribute("AltPhone")]
        public string AltPhone { get; set; }

        [XmlAttribute("Address")]
        public string Address { get; set; }

        [XmlAttribute("CityStZip")]
        public string CityStZip { get; set; }
    }
}
