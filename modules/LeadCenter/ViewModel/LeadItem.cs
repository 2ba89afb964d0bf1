namespace LeadCenter.ViewModel
{
    using System.Collections.Generic;

    /// <summary>
    /// One lead of the Lead Center; CustomerRecNum is the customer it was converted to, 0 while it is
    /// still a lead.
    /// </summary>
    public class LeadItem
    {
        public int LeadID { get; set; }
        public string Name { get; set; }
        public int CustomerRecNum { get; set; }
        public List<string> Contacts { get; } = new List<string>();
    }
}
