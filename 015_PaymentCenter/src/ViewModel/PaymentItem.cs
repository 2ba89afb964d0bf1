/*
 * Holds one Payment Center customer as text fields plus a list of that customer's open invoices.
 * AddInvoiceItem builds an InvoiceItem from its strings and appends it.
 * DoesContainInvoiceItemByRecNum looks an invoice up by its ID. The list is created with the item
 * and can't be replaced.
 */
using System.Collections.Generic;

namespace PaymentCenter.ViewModel {
    /// <summary>
    /// One customer of the Payment Center with the invoices it still owes.
    /// </summary>
    public class PaymentItem {
        public string Title { get; set; }
        public string GroupTitle { get; set; }
        public string SubGroupTitle { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string TotalAmount { get; set; }
        public string TxnNotes { get; set; }
        public long CustRecNum { get; set; }

        public List<InvoiceItem> Invoices { get; } = new List<InvoiceItem>();

        /// <summary>
        /// Appends on every call, so the same id passed twice gives two entries.
        /// </summary>
        public void AddInvoiceItem(string id, string txnType, string createDate, string dueDate, string aging, string openBalance, string number) {
            Invoices.Add(new InvoiceItem { ID = id, TxnType = txnType, CreateDate = createDate, DueDate = dueDate, Aging = aging, OpenBalance = openBalance, Number = number });
        }

        public bool DoesContainInvoiceItemByRecNum(string recNum) {
            // Exact, case-sensitive string match on ID ("12" and "012" differ); false for an empty
            // list.
            return Invoices.Exists(i => i.ID == recNum);
        }
    }

    /// <summary>
    /// An open invoice of a Payment Center customer; ID is its record number.
    /// </summary>
    public class InvoiceItem {
        public string ID { get; set; }
        public string TxnType { get; set; }
        public string CreateDate { get; set; }
        public string DueDate { get; set; }
        public string Aging { get; set; }
        public string OpenBalance { get; set; }
        public string Number { get; set; }
    }
}
