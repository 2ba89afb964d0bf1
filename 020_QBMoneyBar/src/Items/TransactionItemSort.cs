/*
 * Orders TransactionItem objects for a list view by amount or by creation date, in the chosen
 * direction.
 */
using System.ComponentModel;
using System.Collections;

namespace QBMoneyBar.Items
{
    class TransactionItemSort : IComparer
    {
        public TransactionItemSort(ListSortDirection direction, TransactionSortCriteria column)
        {
            Direction = direction;
            Column    = column;
        }
        public ListSortDirection Direction { get; set; }
        public TransactionSortCriteria Column { get; set; }

        /// <summary>
        /// Both arguments must be TransactionItem or the cast throws; any column other than amount
        /// due or create date returns 0, treating all items as equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            TransactionItem i1 = (TransactionItem)x;
            TransactionItem i2 = (TransactionItem)y;

            if (Column == TransactionSortCriteria.AmountDue)
            {
                decimal d1 = i1.AmountAsDecimal;
                decimal d2 = i2.AmountAsDecimal;
                return DecimalCompare(d1, d2);
            }

            if (Column == TransactionSortCriteria.CreateDate)
            {
                System.DateTime d1 = i1.CreateDateAsDate;
                System.DateTime d2 = i2.CreateDateAsDate;
                return DateTimeCompare(d1, d2);
            }

            return 0;
        }

        private int DecimalCompare(decimal d1, decimal d2)
        {
            if (Direction == ListSortDirection.Ascending)
                return d1.CompareTo(d2);

            // Descending swaps the operands: for amounts 5 and 10, ascending gives
            // 5.CompareTo(10), negative, so 5 sorts first; descending gives 10.CompareTo(5),
            // positive, so 10 sorts first.
            return d2.CompareTo(d1);
        }

        private int DateTimeCompare(System.DateTime d1, System.DateTime d2)
        {
            if (Direction == ListSortDirection.Ascending)
                return d1.CompareTo(d2);

            return d2.CompareTo(d1);
        }
    }
}
