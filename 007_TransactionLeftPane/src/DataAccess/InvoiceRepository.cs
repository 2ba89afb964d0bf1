using System.Collections.Generic;
using System.Collections.ObjectModel;
using TransactionLeftPane.Model;

namespace TransactionLeftPane.DataAccess
{
    /// <summary>
    /// AllInvoices holds every invoice the host sent; QBInvoiceCache is the list the pane shows.
    /// </summary>
    public class InvoiceRepository
    {
        public InvoiceRepository()
        {
            AllInvoices = new List<QBInvoiceData>();
            QBInvoiceCache = new ObservableCollection<QBInvoiceData>();
        }

        public List<QBInvoiceData> AllInvoices { get; private set; }

        public ObservableCollection<QBInvoiceData> QBInvoiceCache { get; private set; }

        /// <summary>
        /// Lists an invoice the host built completely; one whose fields failed is left out.
        /// </summary>
        public void AddInvoiceData(QBInvoiceData invoice)
        {
            if (invoice == null || !invoice.ObjectConstructed)
                return;
            AllInvoices.Add(invoice);
            QBInvoiceCache.Add(invoice);
        }
    }
}
