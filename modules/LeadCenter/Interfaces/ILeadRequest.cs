namespace LeadCenter.Interfaces
{
    /// <summary>
    /// The Lead Center's operations on its leads, as the host asks for them.
    /// </summary>
    public interface ILeadRequest
    {
        int GetNumberOfLeads();
        bool VerifyLeadData();
        bool RebuildLeadData();
        int GetConvertedCustomerLeadID(int customerRecNum);
        bool RefreshMoreContacts(int recNum, ref object response);
        void AddContact(string firstName, string lastName, int recNum, bool primaryContact);
        void DeleteCustomerContact(int recNum, string selectedContact);
        void UnConvertLead(int recNum);
    }
}
