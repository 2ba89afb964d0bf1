namespace LeadCenter.ViewModel
{
    using System;

    /// <summary>
    /// The Lead Center window's state: the Salesforce button the host configures, the window's HAP id
    /// and the events its view listens to.
    /// </summary>
    public class LeadCenterViewModel
    {
        private static LeadCenterViewModel _instance;
        private static readonly Salesforce _salesforce = new Salesforce();
        private readonly string _hapId = Guid.NewGuid().ToString();

        public static LeadCenterViewModel Instance
        {
            get { return _instance ?? (_instance = new LeadCenterViewModel()); }
        }

        public event EventHandler SetFocusOnParent;

        public event EventHandler ViewRefresh;

        public static Salesforce GetSalesForce()
        {
            return _salesforce;
        }

        public string getHapID()
        {
            return _hapId;
        }

        public void RaiseSetFocusOnParent()
        {
            SetFocusOnParent?.Invoke(this, EventArgs.Empty);
        }

        public void DoViewRefresh()
        {
            ViewRefresh?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The Salesforce button of the Lead Center toolbar.
    /// </summary>
    public class Salesforce
    {
        public string SfButtonText { get; set; }
        public string SfButtonURL { get; set; }
        public bool SfShowButton { get; set; }
    }
}
