/*
 * A single shared LeadRequest serves every caller and works directly on the repository's lead
 * list, so its removals and changes show in that list at once. Calls that take a customer record
 * number first look up the lead converted to it, and do nothing, or answer 0 or false, when there
 * is none.
 */
namespace LeadCenter.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using LeadCenter.Interfaces;
    using LeadCenter.ViewModel;

    public static class LeadCenterFactory
    {
        private static readonly ILeadRequest _leadRequest = new LeadRequest();

        public static ILeadRequest GetLeadRequest()
        {
            return _leadRequest;
        }
    }

    /// <summary>
    /// The lead operations over the repository's leads. Contact operations name the customer a lead
    /// was converted to by its record number.
    /// </summary>
    internal class LeadRequest : ILeadRequest
    {
        private static IList<LeadItem> Leads
        {
            get { return LeadRepository.Instance.LeadItems; }
        }

        public int GetNumberOfLeads()
        {
            return Leads.Count;
        }

        /// <summary>
        /// The data is sound when no lead ID and no converted customer appears twice.
        /// </summary>
        public bool VerifyLeadData()
        {
            // For IDs 1, 2, 2 there are 2 distinct IDs against 3 leads, so the result is false;
            // leads with CustomerRecNum 0 are left out of the second test, since any number of
            // them may be unconverted.
            return Leads.Select(l => l.LeadID).Distinct().Count() == Leads.Count
                && Leads.Where(l => l.CustomerRecNum != 0).GroupBy(l => l.CustomerRecNum).All(g => g.Count() == 1);
        }

        /// <summary>
        /// Keeps the first lead of each ID and drops the repeats.
        /// </summary>
        public bool RebuildLeadData()
        {
            // The repeats are gathered into a list before any removal, so Leads is not changed
            // while the grouping query still reads it; for IDs 5, 5, 7 the second 5 goes.
            var repeats = Leads.GroupBy(l => l.LeadID).SelectMany(g => g.Skip(1)).ToList();
            foreach (LeadItem lead in repeats)
            {
                Leads.Remove(lead);
            }
            // Can still be false after removal, since two leads converted to the same customer are
            // left as they are.
            return VerifyLeadData();
        }

        public int GetConvertedCustomerLeadID(int customerRecNum)
        {
            LeadItem lead = FindConverted(customerRecNum);
            return lead == null ? 0 : lead.LeadID;
        }

        public bool RefreshMoreContacts(int recNum, ref object response)
        {
            LeadItem lead = FindConverted(recNum);
            if (lead == null)
            {
                return false;
            }
            response = lead.Contacts.ToList();
            return true;
        }

        public void AddContact(string firstName, string lastName, int recNum, bool primaryContact)
        {
            LeadItem lead = FindConverted(recNum);
            if (lead != null)
            {
                // A primary contact goes to the front and any other to the end; "Ann" with ""
                // gives "Ann", as the space is trimmed.
                lead.Contacts.Insert(primaryContact ? 0 : lead.Contacts.Count, (firstName + " " + lastName).Trim());
            }
        }

        public void DeleteCustomerContact(int recNum, string selectedContact)
        {
            LeadItem lead = FindConverted(recNum);
            if (lead != null)
            {
                lead.Contacts.Remove(selectedContact);
            }
        }

        public void UnConvertLead(int recNum)
        {
            LeadItem lead = FindConverted(recNum);
            if (lead != null)
            {
                lead.CustomerRecNum = 0;
            }
        }

        private static LeadItem FindConverted(int customerRecNum)
        {
            // Record number 0 marks an unconverted lead, so it is refused rather than matching the
            // first of them; when several leads share a number, the first in list order wins.
            return customerRecNum == 0 ? null : Leads.FirstOrDefault(l => l.CustomerRecNum == customerRecNum);
        }
    }
}
