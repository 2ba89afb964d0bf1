namespace QBMoneyBar.ViewModel
{
    /// <summary>
    /// The money bar's view model: the host's money bar and customer name XML.
    /// </summary>
    public class QBMoneyBarViewModal
    {
        private static readonly QBMoneyBarViewModal _instance = new QBMoneyBarViewModal();

        public static QBMoneyBarViewModal Instance
        {
            get { return _instance; }
        }

        public string MoneyBarXML { get; set; }

        public string AllCustomerNameXML { get; set; }

        public string AddUpdateDeleteCustomerXml { get; set; }

        public void AddUpdateDeleteCustomerName(int operation)
        {
        }
    }
}
