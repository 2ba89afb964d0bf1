/*
 * Holds contacts for XML under a Contacts root, one Contact element per entry. ImportedContacts
 * hands out a fresh array copied from the ArrayList on read and swaps in the given contacts on
 * write; Size reports how many are held.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace SetUp.ViewModel
{
    [XmlRoot("Contacts")]
    public class ContactList
    {
        private ArrayList emailContacts;

        public ContactList()
        {
            emailContacts = new ArrayList();
        }

        public int Size
        {
            get
            {
                return emailContacts.Count;
            }
        }

        [XmlElement("Contact")]
        public Contact[] ImportedContacts
        {
            get
            {
                var contacts = new Contact[emailContacts.Count];
                emailContacts.CopyTo(contacts);                
                return contacts;
            }
            set
            {
                // A null array is ignored, so the existing contacts stay.
                if (value == null)
                    return;
                var contacts = value;
                emailContacts.Clear();
                foreach (Contact contact in contacts)
                {
                    emailContacts.Add(contact);
                }
            }
        }
    }
}
