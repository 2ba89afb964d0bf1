/*
 * Compares two EmailGroup objects by name, using culture-sensitive string.Compare, or by summed
 * balance, then negates the result for descending order.
 */
using System.Collections;
using System.ComponentModel;
using QBMoneyBar.Items;

namespace QBMoneyBar.Compare
{
    public enum ListSortCriteria
    {
        Balance,
        Name
    }

    /// <summary>
    /// Orders email groups by customer name or by the balance of their transactions.
    /// </summary>
    public class EmailGroupSort : IComparer
    {
        public EmailGroupSort(ListSortDirection direction, ListSortCriteria criteria)
        {
            Direction = direction;
            Criteria = criteria;
        }

        public ListSortDirection Direction { get; private set; }

        public ListSortCriteria Criteria { get; private set; }

        public int Compare(object x, object y)
        {
            // These casts throw InvalidCastException for anything but EmailGroup, so the comparer
            // suits only lists of email groups.
            EmailGroup g1 = (EmailGroup)x;
            EmailGroup g2 = (EmailGroup)y;
            int result = Criteria == ListSortCriteria.Name ? string.Compare(g1.Name, g2.Name) : g1.Balance.CompareTo(g2.Balance);
            // For example, balances 10 and 25 compare as -1 ascending and 1 descending.
            return Direction == ListSortDirection.Ascending ? result : -result;
        }
    }
}
