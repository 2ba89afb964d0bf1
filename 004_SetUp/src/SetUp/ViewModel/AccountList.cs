/*
 * Collects accounts for XML under a QBAccountsAdd root, one QBAccount element each. AllAccounts
 * copies the ArrayList out to a new array on read and replaces its contents on write; Size gives
 * the count.
 */
using System.Xml.Serialization;
using System.Collections;

namespace SetUp.ViewModel
{
    [XmlRoot("QBAccountsAdd")]
    public class AccountList
    {
        private ArrayList _allAccounts;

        public AccountList()
        {
            _allAccounts = new ArrayList();
        }

        public int Size
        {
            get
            {
                return _allAccounts.Count;
            }
        }

        [XmlElement("QBAccount")]
        public Account[] AllAccounts
        {
            get
            {
                var accounts = new Account[_allAccounts.Count];
                _allAccounts.CopyTo(accounts);
                return accounts;
            }
            set
            {
                // A null array leaves the stored accounts as they are instead of clearing them.
                if (value == null)
                    return;
                var accounts = value;
                _allAccounts.Clear();
                foreach (Account account in accounts)
                {
                    _allAccounts.Add(account);
                }
            }
        }
    }
}
