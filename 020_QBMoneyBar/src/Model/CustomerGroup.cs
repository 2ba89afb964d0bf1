using System.Collections.Generic;

namespace QBMoneyBar.Model
{
    /// <summary>
    /// The transactions of one customer that go into the consolidated email.
    /// </summary>
    public class CustomerGroup
    {
        public CustomerGroup(string customerName, IEnumerable<QBAllIncomeTransactionEntity> transactions)
        {
            CustomerName = customerName;
            Transactions = transactions;
        }

        public string CustomerName { get; private set; }
        public IEnumerable<QBAllIncomeTransactionEntity> Transactions { get; private set; }
    }
}
