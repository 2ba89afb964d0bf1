namespace LeadCenter.Model
{
    using System.Collections.Generic;
    using LeadCenter.ViewModel;

    /// <summary>
    /// The leads of the open company file. The bridge binds the host's lead collection to LeadItems,
    /// so the host's adds and removes land here.
    /// </summary>
    public class LeadRepository
    {
        private static readonly LeadRepository _instance = new LeadRepository();

        public static LeadRepository Instance
        {
            get { return _instance; }
        }

        public IList<LeadItem> LeadItems { get; } = new List<LeadItem>();

        public bool IsCompanyFileOpen { get; private set; }

        public void CoFileOpened()
        {
            IsCompanyFileOpen = true;
        }

        /// <summary>
        /// The leads belong to the company file, so they go with it.
        /// </summary>
        public static void CoFileClosed()
        {
            _instance.IsCompanyFileOpen = false;
            _instance.LeadItems.Clear();
        }
    }

    /// <summary>
    /// A lead that became a customer, with the notes it brought along.
    /// </summary>
    public class ConvertedLeadModel
    {
        public List<string> Notes { get; } = new List<string>();
    }
}
