/*
 * Keeps two invoice lists in a shared view model: AllInvoices holds every invoice and
 * QBInvoiceCache holds the subset currently shown. Filter methods rebuild the cache from
 * AllInvoices and then reorder it by the stored sortVale, while sort methods reorder only what the
 * cache already holds. Add, update and delete find the stored invoice by InvoiceID and edit both
 * lists, and add also reapplies the stored filterValue and sortVale. A lazily created static
 * instance shares one repository, and Cleanup drops it so the next access builds a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TransactionLeftPane.Model;
using TransactionLeftPane.Commands;
using TransactionLeftPane.DataAccess;

namespace TransactionLeftPane.ViewModel
{
    public enum SortCriteria : short
    {
        SORT_BY_DUE_DATE,
        SORT_BY_NUMBER,
        SORT_BY_AMOUNT,
        SORT_BY_NAME,
        SORT_BY_DATE
    }

    public enum FilterCriteria : short
    {
        FILTER_BY_ALL_INVOICE,
        FILTER_BY_OVERDUE_INVOICE,
        FILTER_BY_PENDING_INVOICE,
        FILTER_BY_VOID_INVOICE,
        FILTER_BY_PAID_INVOICE
    }

    public class TransactionLeftPaneViewModel
    {
        private String _searchString = String.Empty;
        public static TransactionLeftPaneViewModel _instance = null;
        /// <summary>
        /// Each constructed view model creates its own repository, so only callers going through
        /// Instance share the same lists.
        /// </summary>
        public InvoiceRepository _invoiceRepository = null;

        #region Public Properties

        public SortCriteria sortVale
        {
            get;
            set;
        }

        public FilterCriteria filterValue
        {
            get;
            set;
        }

        #endregion

        #region Constructor
        public TransactionLeftPaneViewModel()
        {
            _invoiceRepository = new InvoiceRepository();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Reorders the cache by the stored sortVale without adding or removing entries; a value
        /// outside the five known cases matches no branch and leaves the order unchanged.
        /// </summary>
        private void ApplySortCriteria()
        {
            switch (sortVale)
            {
                case SortCriteria.SORT_BY_DUE_DATE:
                    SortByDueDate();
                    break;

                case SortCriteria.SORT_BY_NUMBER:
                    SortByNumber();
                    break;

                case SortCriteria.SORT_BY_AMOUNT:
                    SortByAmount();
                    break;

                case SortCriteria.SORT_BY_NAME:
                    SortByName();
                    break;
                case SortCriteria.SORT_BY_DATE:
                    SortByDate();
                    break;

            }
        }

        /// <summary>
        /// Rebuilds the cache for the stored filterValue, and every branch sorts as well; a value
        /// outside the known cases leaves the cache untouched.
        /// </summary>
        private void ApplyFilterCriteria()
        {
            switch (filterValue)
            {
                case FilterCriteria.FILTER_BY_ALL_INVOICE:
                    FillAllInvoiceListView();
                    break;

                case FilterCriteria.FILTER_BY_OVERDUE_INVOICE:
                    ShowPastDueInvoices();
                    break;

                case FilterCriteria.FILTER_BY_PENDING_INVOICE:
                    ShowPendingInvoices();
                    break;

                case FilterCriteria.FILTER_BY_VOID_INVOICE:
                    ShowVoidInvoices();
                    break;

                case FilterCriteria.FILTER_BY_PAID_INVOICE:
                    ShowPaidInvoices();
                    break;

            }

        }

        #endregion
        public InvoiceRepository InvoiceRepositoryObj
        {
            get
            {
                return _invoiceRepository;
            }
        }

        /// <summary>
        /// Creates the instance on the first read, or on the first read after Cleanup, and returns
        /// that same object until Cleanup runs again.
        /// </summary>
        public static TransactionLeftPaneViewModel Instance
        {
            get
            {
                if (TransactionLeftPaneViewModel._instance == null)
                {
                    TransactionLeftPaneViewModel._instance = new TransactionLeftPaneViewModel();
                }
                return TransactionLeftPaneViewModel._instance;
            }
        }

        #region Refreshing all Content

        public event RoutedEventHandler LoadInvoiceDataExecuted;
        /// <summary>
        /// Notifies subscribers with this view model as sender and new routed args; with no
        /// subscribers nothing happens.
        /// </summary>
        internal void RaiseLoadInvoiceData()
        {
            if (LoadInvoiceDataExecuted != null)
                LoadInvoiceDataExecuted(this, new RoutedEventArgs());
        }
        #endregion

        /// <summary>
        /// Passes the invoice to the repository only; unlike AddNewDataToCustomerList, it does not
        /// reapply the filter or the sort to the cache here.
        /// </summary>
        public void AddDataToCustomerList(QBInvoiceData txn)
        {
            _invoiceRepository.AddInvoiceData(txn);
        }

        /// <summary>
        /// Adds to the full list and then rebuilds the cache, so the new invoice shows only if it
        /// passes the current filter, and in its sorted position. Any exception is caught and
        /// discarded.
        /// </summary>
        public void AddNewDataToCustomerList(QBInvoiceData txn)
        {
            try
            {
                //All Invoices
                InvoiceRepositoryObj.AllInvoices.Add(txn);


                ApplyFilterCriteria();

                // Each filter branch has already sorted, so this repeats the sort over the same
                // cached entries.
                ApplySortCriteria();
            }
            catch (Exception execption)
            {
            }
        }

        /// <summary>
        /// Replaces the stored invoice that has txn's InvoiceID with txn, at the same position in
        /// both lists. Example: if it is found at index 4 in AllInvoices and index 1 in the cache,
        /// txn goes to 4 and 1. If the cache does not hold it, only AllInvoices changes. No filter
        /// or sort is reapplied, so a changed date or amount keeps its old place.
        /// </summary>
        public void UpdateDataInExistingCustomerList(QBInvoiceData txn)
        {
            int existingDataIndex = 0;
            int existingVHDataIndex = 0;
            try
            {
                QBInvoiceData existingData = InvoiceRepositoryObj.AllInvoices.Find(eTxn => eTxn.InvoiceID == txn.InvoiceID);
                if (existingData != null)
                {
                    existingDataIndex = InvoiceRepositoryObj.AllInvoices.IndexOf(existingData);
                    // -1 here means the cache does not hold the old object, so the cache is left
                    // alone below.
                    existingVHDataIndex = InvoiceRepositoryObj.QBInvoiceCache.IndexOf(existingData);
                    if (existingVHDataIndex >= 0)
                        InvoiceRepositoryObj.QBInvoiceCache.RemoveAt(existingVHDataIndex);
                    InvoiceRepositoryObj.AllInvoices.Remove(existingData);
                    // Removing first and then inserting at the saved index keeps the count and the
                    // neighbouring rows where they were.
                    InvoiceRepositoryObj.AllInvoices.Insert(existingDataIndex, txn);
                    if (existingVHDataIndex >= 0)
                        InvoiceRepositoryObj.QBInvoiceCache.Insert(existingVHDataIndex, txn);
                }
            }
            catch (Exception execption)
            {
            }
        }

        /// <summary>
        /// Matches by InvoiceID, so txn need not be the stored object; an ID that is not found
        /// changes nothing.
        /// </summary>
        public void DeteleDataInExistingCustomerList(QBInvoiceData txn)
        {
            try
            {
                QBInvoiceData existingData = InvoiceRepositoryObj.AllInvoices.Find(eTxn => eTxn.InvoiceID == txn.InvoiceID);
                if (existingData != null)
                {
                    InvoiceRepositoryObj.QBInvoiceCache.Remove(existingData);
                    InvoiceRepositoryObj.AllInvoices.Remove(existingData);
                }
            }
            catch (Exception execption)
            {
            }
        }

        /// <summary>
        /// Copies every invoice into the cache in AllInvoices order and then sorts it by sortVale.
        /// </summary>
        public void FillAllInvoiceListView()
        {
            InvoiceRepositoryObj.QBInvoiceCache.Clear();
            foreach (QBInvoiceData invoice in InvoiceRepositoryObj.AllInvoices)
            {
                InvoiceRepositoryObj.QBInvoiceCache.Add(invoice);
            }

            ApplySortCriteria();
        }

        /// <summary>
        /// Shows invoices whose customer name, due date text, amount text or ID contains the
        /// trimmed text, ignoring case under the current culture. No sort is applied, so the
        /// results keep AllInvoices order. An empty or whitespace-only search matches every
        /// invoice, because IndexOf returns 0 for an empty string.
        /// </summary>
        public void FilterInvoiceList(string searchedString)
        {
            // first remove search string white spaces
            searchedString = searchedString.Trim();

            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.AllInvoices.Where(x => (x.CustomerName.IndexOf(searchedString, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                                                        (x.DueDateStr.IndexOf(searchedString, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                                                        (x.AmountStr.IndexOf(searchedString, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                                                        (x.InvoiceID.IndexOf(searchedString, StringComparison.CurrentCultureIgnoreCase) >= 0));

            PopulateCacheWithEnumerator(iterator);
        }

        /// <summary>
        /// The sort methods order the cache, not AllInvoices, so any earlier filter stays in force.
        /// OrderBy is stable, so ties keep their previous relative order.
        /// </summary>
        public void SortByDueDate()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.QBInvoiceCache.OrderBy(x => x.DueDate);

            PopulateCacheWithEnumerator(iterator);
        }

        public void SortByDate()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.QBInvoiceCache.OrderBy(x => x.Date);

            PopulateCacheWithEnumerator(iterator);
        }

        public void SortByName()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.QBInvoiceCache.OrderBy(x => x.CustomerName);

            PopulateCacheWithEnumerator(iterator);
        }

        public void SortByAmount()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.QBInvoiceCache.OrderBy(x => x.Amount);

            PopulateCacheWithEnumerator(iterator);
        }

        /// <summary>
        /// InvoiceID is a string, so this compares text, not numbers: "10" sorts before "9".
        /// </summary>
        public void SortByNumber()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.QBInvoiceCache.OrderBy(x => x.InvoiceID);

            PopulateCacheWithEnumerator(iterator);
        }

        /// <summary>
        /// The void, pending, paid and unpaid filters each rebuild from AllInvoices, so they
        /// replace an earlier search or filter rather than narrowing it.
        /// </summary>
        public void ShowVoidInvoices()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.AllInvoices.Where(x => x.IsVoid);

            PopulateCacheWithEnumerator(iterator);

            ApplySortCriteria();
        }

        public void ShowPendingInvoices()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.AllInvoices.Where(x => x.IsPending);

            PopulateCacheWithEnumerator(iterator);

            ApplySortCriteria();
        }

        public void ShowPaidInvoices()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.AllInvoices.Where(x => x.IsPaid);

            PopulateCacheWithEnumerator(iterator);

            ApplySortCriteria();
        }

        public void ShowUnpaidInvoices()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.AllInvoices.Where(x => !x.IsPaid);

            PopulateCacheWithEnumerator(iterator);

            ApplySortCriteria();
        }

        /// <summary>
        /// Compares the due date alone against midnight today: an invoice due yesterday matches and
        /// one due today does not. Paid and void flags are not checked.
        /// </summary>
        public void ShowPastDueInvoices()
        {
            IEnumerable<QBInvoiceData> iterator = InvoiceRepositoryObj.AllInvoices.Where(x => x.DueDate < DateTime.Today);

            PopulateCacheWithEnumerator(iterator);

            ApplySortCriteria();
        }

        /// <summary>
        /// Empties both lists but keeps this instance and its repository, whereas Cleanup drops the
        /// instance itself.
        /// </summary>
        public void OnDestroy()
        {
            InvoiceRepositoryObj.AllInvoices.Clear();
            InvoiceRepositoryObj.QBInvoiceCache.Clear();
        }

        /// <summary>
        /// The sort queries read the cache lazily, so their results are copied into a separate list
        /// before the cache is cleared. Clearing first would leave those queries an empty
        /// collection to read. The cache is then refilled in query order.
        /// </summary>
        private void PopulateCacheWithEnumerator(IEnumerable<QBInvoiceData> iterator)
        {
            // create sorted list
            List<QBInvoiceData> filteredList = new List<QBInvoiceData>(InvoiceRepositoryObj.QBInvoiceCache.Count);
            foreach (var invoice in iterator)
            {
                filteredList.Add(invoice);
            }

            //clear the collection to be populated with sorted list
            InvoiceRepositoryObj.QBInvoiceCache.Clear();

            foreach (var qbInvoice in filteredList)
            {
                InvoiceRepositoryObj.QBInvoiceCache.Add(qbInvoice);
            }
            filteredList.Clear();
        }

        /// <summary>
        /// wParam goes to int and then to short, which keeps only its low 16 bits: 0x10041 becomes
        /// 0x41, that is 65. lParam is widened to long. Any exception from FEATURESBRIDGE is shown
        /// in a message box and is not rethrown.
        /// </summary>
        public void SetKeyDown(IntPtr wParam, IntPtr lParam)
        {
            short keycode = (short)(int)wParam;
            long scanCode = (long)lParam;
            try
            {
                FEATURESBRIDGE.setKeyDown(keycode, scanCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Resets only the static reference: code still holding the old instance keeps it, and the
        /// next Instance read constructs a new view model with a new repository.
        /// </summary>
        public static void Cleanup()
        {
            _instance = null;
        }

    }
}
