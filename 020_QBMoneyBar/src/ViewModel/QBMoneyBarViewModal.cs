namespace QBMoneyBar.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using QBMoneyBar.Model;

    public enum CustomerNameOperation { Add, Update, Delete }

    /// <summary>
    /// The money bar's view model: the host's money bar XML, and the company file's customers, which
    /// the host sends as Customer elements (Name, RecNum) and keeps up to date one customer at a time.
    /// </summary>
    public class QBMoneyBarViewModal
    {
        private static readonly QBMoneyBarViewModal _instance = new QBMoneyBarViewModal();
        private string _moneyBarXml;
        private string _allCustomerNameXml;

        public static QBMoneyBarViewModal Instance
        {
            get { return _instance; }
        }

        public event EventHandler MoneyBarChanged;

        public string MoneyBarXML
        {
            get { return _moneyBarXml; }
            set
            {
                _moneyBarXml = value;
                MoneyBarChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string AllCustomerNameXML
        {
            get { return _allCustomerNameXml; }
            set
            {
                _allCustomerNameXml = value;
                Customers.Clear();
                Customers.AddRange(ParseCustomers(value));
            }
        }

        public string AddUpdateDeleteCustomerXml { get; set; }

        private static List<QBAllCustomerNameEntity> Customers
        {
            get { return QBMoneyBarDataRepository.Instance.QBAllCustomerNameEntityList; }
        }

        /// <summary>
        /// Applies AddUpdateDeleteCustomerXml: its customers replace those of the same record number,
        /// or leave the list when the operation is a delete.
        /// </summary>
        public void AddUpdateDeleteCustomerName(int operation)
        {
            foreach (QBAllCustomerNameEntity customer in ParseCustomers(AddUpdateDeleteCustomerXml))
            {
                Customers.RemoveAll(c => c.RecNum == customer.RecNum);
                if (operation != (int)CustomerNameOperation.Delete)
                {
                    Customers.Add(customer);
                }
            }
        }

        private static IEnumerable<QBAllCustomerNameEntity> ParseCustomers(string xml)
        {
            return XElement.Parse(xml).DescendantsAndSelf("Customer")
                .Select(c => new QBAllCustomerNameEntity { CustomerFullName = (string)c.Attribute("Name"), RecNum = (int)c.Attribute("RecNum") })
                .ToList();
        }
    }
}
