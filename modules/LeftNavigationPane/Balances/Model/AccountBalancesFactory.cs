/*
 * The balances pane's accounts live in one shared AccountBalancesOperations, where add, delete,
 * update and the presence test match accounts by AccountID alone. Add skips an ID already listed,
 * so a list filled only through Add holds at most one entry per ID.
 */
namespace LeftNavigationPane.Balances.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// One account of the balances pane; AccountID identifies it.
    /// </summary>
    public class AccountDetails
    {
        public string AccountID { get; set; }
        public string AccountNumber { get; set; }
        public string AccountName { get; set; }
        public string AccountType { get; set; }
        public string AccountBalance { get; set; }
    }

    public static class AccountBalancesFactory
    {
        private static readonly AccountBalancesOperations _operations = new AccountBalancesOperations();

        public static AccountBalancesOperations AccountBalancesOperations()
        {
            return _operations;
        }
    }

    /// <summary>
    /// The accounts shown in the balances pane, one per AccountID.
    /// </summary>
    public class AccountBalancesOperations
    {
        public List<AccountDetails> Accounts { get; } = new List<AccountDetails>();

        public void Add(AccountDetails account)
        {
            if (!IsAccountPresentInBalancesView(account))
            {
                Accounts.Add(account);
            }
        }

        public void Delete(AccountDetails account)
        {
            // RemoveAll removes every entry with that ID, and an ID that is not listed leaves the
            // list unchanged.
            Accounts.RemoveAll(a => a.AccountID == account.AccountID);
        }

        public void Update(AccountDetails account)
        {
            int index = Accounts.FindIndex(a => a.AccountID == account.AccountID);
            if (index >= 0)
            {
                // The given object replaces the whole entry rather than being merged into it, and
                // an ID that is not listed is ignored, never added.
                Accounts[index] = account;
            }
        }

        public void ClearAll()
        {
            Accounts.Clear();
        }

        public bool IsAccountPresentInBalancesView(AccountDetails account)
        {
            return Accounts.Exists(a => a.AccountID == account.AccountID);
        }
    }
}
