/*
 * Declares two sort-column choices; the invoice variant omits sorting by name.
 */
using System.Timers;


namespace PaymentCenter.Compare {
    public enum SortColumn {
        Name,
        Balance,
        Aging,
    }

    public enum InvSortColumn {
        Balance,
        Aging,
    }

}
