using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SetUp.ViewModel
{
    /// <summary>
    /// State of the setup-tasks window: the names the company file already holds (XML from the
    /// host), the account rows entered so far and the grid's paste and bad-cell bookkeeping.
    /// </summary>
    public class SetUpTasksWPFViewModel
    {
        private static SetUpTasksWPFViewModel _instance;
        private readonly List<int> _badAccountCells = new List<int>();

        private SetUpTasksWPFViewModel()
        {
            Accounts = new ObservableCollection<Account>();
        }

        public static SetUpTasksWPFViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SetUpTasksWPFViewModel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Host XML of the account names in the company file: QBAccountName elements, the name first.
        /// </summary>
        public string accntNameXML { get; set; }

        public string contactNameXML { get; set; }

        public string qbItemsXML { get; set; }

        public ObservableCollection<Account> Accounts { get; private set; }

        /// <summary>
        /// The window's accounts grid while it is shown; null when no grid is editing the rows.
        /// </summary>
        public object AccntDataGrid { get; set; }

        public bool IsMPaste { get; set; }

        public bool AllowMPaste { get; set; }

        public int PreviousAccountCellRowIndex { get; set; }

        public int StartX { get; set; }

        public int StartY { get; set; }

        public int SWidth { get; set; }

        public int SHeight { get; set; }

        public void AddBadAccountCell(int rowIndex)
        {
            if (!_badAccountCells.Contains(rowIndex))
                _badAccountCells.Add(rowIndex);
        }

        public void RemoveCellFromBadAccountCellList(int rowIndex)
        {
            _badAccountCells.Remove(rowIndex);
        }

        /// <summary>
        /// How many rows of each kind the window offers, as the host sets them.
        /// </summary>
        public int Customers { get; private set; }

        public int Vendors { get; private set; }

        public int Employees { get; private set; }

        public int BankAccounts { get; private set; }

        public int CreditCardAccounts { get; private set; }

        public int ServiceItems { get; private set; }

        public int NonInventoryItems { get; private set; }

        public int InventoryItems { get; private set; }

        public void setContacts(int customers, int vendors, int employees)
        {
            Customers = customers;
            Vendors = vendors;
            Employees = employees;
        }

        public void setAccounts(int bankAccounts, int ccAccounts)
        {
            BankAccounts = bankAccounts;
            CreditCardAccounts = ccAccounts;
        }

        public void setItems(int serv, int nonInv, int inv)
        {
            ServiceItems = serv;
            NonInventoryItems = nonInv;
            InventoryItems = inv;
        }
    }
}
