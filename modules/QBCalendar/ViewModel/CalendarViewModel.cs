/*
 * Keeps the calendar's two transaction lists and the window's preferences in one shared instance.
 * The host reports each added, modified or deleted transaction through the Notify methods. Each
 * Notify method raises TransactionsChanged once. Additions go through AddTo, which turns away a
 * transaction its caller did not accept and one already held. A modification removes the old copy
 * from both lists before adding the new one. The preference setters only store what they are
 * given, and the load events fire only when the host calls the matching Raise method.
 */
namespace QBCalendar.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using QBCalendar.Model;

    /// <summary>
    /// The calendar window's data: the transactions entered on each day and the ones falling due, the
    /// host's date, and the view, panel and filter preferences the window opens with.
    /// </summary>
    public class CalendarViewModel
    {
        /// <summary>
        /// Created once when the type is first used, so every caller shares the same lists and
        /// preferences.
        /// </summary>
        private static readonly CalendarViewModel _instance = new CalendarViewModel();
        /// <summary>
        /// A new GUID string for each instance, so the id differs from one run of the program to
        /// the next.
        /// </summary>
        private readonly string _hapId = Guid.NewGuid().ToString();

        public static CalendarViewModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The same transaction can be in both lists, so Remove clears it from each.
        /// </summary>
        public List<QBTransaction> EnteredTransactions { get; } = new List<QBTransaction>();
        public List<QBTransaction> DueTransactions { get; } = new List<QBTransaction>();

        /// <summary>
        /// Today's local date until SetCalenderSystemDate accepts a date from the host.
        /// </summary>
        public DateTime SystemDate { get; private set; } = DateTime.Today;
        /// <summary>
        /// These preferences are 0 until set, and their setters store any value without a range
        /// check.
        /// </summary>
        public short CalendarView { get; private set; }
        public short LastSavedView { get; private set; }
        public short DaysInWeek { get; private set; }
        public short PanelState { get; private set; }
        public short LastSavedPanelState { get; private set; }
        public short FilterSelected { get; private set; }
        public short UpcomingRange { get; private set; }
        public short PastDueRange { get; private set; }

        public event EventHandler TransactionsChanged;
        public event EventHandler LoadCalendarDataCompleted;
        public event EventHandler<string> LoadCalendarDataDuringNavigateCompleted;
        public event EventHandler<Tuple<string, string>> LoadCalendarDataForMonthsDuringNavigateCompleted;

        /// <summary>
        /// Takes a valid transaction the calendar does not show yet (same type and id).
        /// </summary>
        public bool AddEnteredTxn(QBTransaction transaction)
        {
            // IsValid is read before AddTo runs, so a null transaction fails here rather than in
            // the duplicate check.
            return AddTo(EnteredTransactions, transaction, transaction.IsValid);
        }

        /// <summary>
        /// Takes a transaction of a kind that falls due (bills, invoices, sales orders, statement
        /// charges).
        /// </summary>
        public bool AddDueTxn(QBTransaction transaction)
        {
            return AddTo(DueTransactions, transaction, transaction.IsValidDueTxn);
        }

        public void NotifyTransactionAdded(QBTransaction transaction)
        {
            // The result is ignored, so a rejected or duplicate transaction still gets the due
            // check and the event below.
            AddEnteredTxn(transaction);
            // A transaction reaches the due list only when IsTransactionDue is true and
            // AddDueTxn's IsValidDueTxn also accepts it.
            if (transaction.IsTransactionDue())
            {
                AddDueTxn(transaction);
            }
            // Raised once for each notification, even when neither list changed.
            OnTransactionsChanged();
        }

        /// <summary>
        /// The calendar drops its old copy and takes the new one as an added transaction, so one that
        /// is no longer due leaves the due list.
        /// </summary>
        public void NotifyTransactionModified(QBTransaction transaction)
        {
            // The old copy has to go first, because AddTo turns away any transaction that Equals
            // one already in a list. Without this step the new copy would be dropped.
            Remove(transaction);
            NotifyTransactionAdded(transaction);
        }

        public void NotifyTransactionDeleted(QBTransaction transaction)
        {
            // The event is raised even when the transaction was in neither list.
            Remove(transaction);
            OnTransactionsChanged();
        }

        public void RaiseLoadCalendarDataCompleted()
        {
            LoadCalendarDataCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseLoadCalendarDataDuringNavigateCompleted(string month)
        {
            LoadCalendarDataDuringNavigateCompleted?.Invoke(this, month);
        }

        public void RaiseLoadCalendarDataForMonthsDuringNavigateCompleted(string startMonth, string endMonth)
        {
            LoadCalendarDataForMonthsDuringNavigateCompleted?.Invoke(this, Tuple.Create(startMonth, endMonth));
        }

        /// <summary>
        /// Takes the host's date in the yyyy-MM-dd form of the transactions; false keeps the old one.
        /// </summary>
        public bool SetCalenderSystemDate(string date)
        {
            DateTime systemDate;
            // The date must match the pattern exactly. Slashes, a time part, surrounding spaces or
            // null all fail, and SystemDate is left unchanged.
            if (!DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out systemDate))
            {
                return false;
            }
            SystemDate = systemDate;
            return true;
        }

        /// <summary>
        /// Always returns true, like the other preference setters below.
        /// </summary>
        public bool SetCalendarView(short viewPref, short lastSavedView)
        {
            CalendarView = viewPref;
            LastSavedView = lastSavedView;
            return true;
        }

        public bool SetDaysinWeek(short daysInWeek)
        {
            DaysInWeek = daysInWeek;
            return true;
        }

        public bool SetPanelState(short panelPref, short lastSavedPanelState)
        {
            PanelState = panelPref;
            LastSavedPanelState = lastSavedPanelState;
            return true;
        }

        public bool SetFilterSelected(short filterPref)
        {
            FilterSelected = filterPref;
            return true;
        }

        public bool SetUpcomingRange(short upcomingPref)
        {
            UpcomingRange = upcomingPref;
            return true;
        }

        public bool SetPastDueRange(short pastDuePref)
        {
            PastDueRange = pastDuePref;
            return true;
        }

        /// <summary>
        /// This returns the current view, not LastSavedView.
        /// </summary>
        public short GetCalendarViewPreference()
        {
            return CalendarView;
        }

        public short GetCalendarPanelPreference()
        {
            return PanelState;
        }

        public string GetHapID()
        {
            return _hapId;
        }

        /// <summary>
        /// accepted is worked out by the caller. Exists compares with Equals, one element at a
        /// time.
        /// </summary>
        private static bool AddTo(List<QBTransaction> transactions, QBTransaction transaction, bool accepted)
        {
            if (!accepted || transactions.Exists(t => t.Equals(transaction)))
            {
                return false;
            }
            transactions.Add(transaction);
            return true;
        }

        private void Remove(QBTransaction transaction)
        {
            // Removes every element that Equals the transaction, from both lists.
            EnteredTransactions.RemoveAll(t => t.Equals(transaction));
            DueTransactions.RemoveAll(t => t.Equals(transaction));
        }

        private void OnTransactionsChanged()
        {
            TransactionsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
