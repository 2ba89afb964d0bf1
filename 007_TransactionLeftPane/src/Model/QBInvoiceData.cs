using System;
using System.Globalization;

namespace TransactionLeftPane.Model
{
    /// <summary>
    /// One invoice of the left pane. The host sets the text fields (dates as yyyy-MM-dd, amounts
    /// with a '.' decimal point, flags as "1"/"0"); the typed values the pane sorts and filters on
    /// are read from them, so both always agree.
    /// </summary>
    public class QBInvoiceData
    {
        public QBInvoiceData()
        {
            CustomerName = InvoiceID = DueDateStr = AmountStr = PaidStr = MasterStr = DateStr = VoidStr = PendingStr = string.Empty;
            ObjectConstructed = true;
        }

        public string CustomerName { get; set; }

        public string InvoiceID { get; set; }

        public string DueDateStr { get; set; }

        public string AmountStr { get; set; }

        public string PaidStr { get; set; }

        public string MasterStr { get; set; }

        public string DateStr { get; set; }

        public string VoidStr { get; set; }

        public string PendingStr { get; set; }

        /// <summary>
        /// False when the host's fields could not all be read.
        /// </summary>
        public bool ObjectConstructed { get; set; }

        /// <summary>
        /// An empty or unreadable date reads as DateTime.MaxValue.
        /// </summary>
        public DateTime DueDate
        {
            get { return ToDate(DueDateStr); }
        }

        public DateTime Date
        {
            get { return ToDate(DateStr); }
        }

        public decimal Amount
        {
            get
            {
                decimal amount;
                return decimal.TryParse(AmountStr, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount : 0m;
            }
        }

        public bool IsPaid
        {
            get { return IsSet(PaidStr); }
        }

        public bool IsVoid
        {
            get { return IsSet(VoidStr); }
        }

        public bool IsPending
        {
            get { return IsSet(PendingStr); }
        }

        private static DateTime ToDate(string text)
        {
            DateTime date;
            return DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MaxValue;
        }

        private static bool IsSet(string flag)
        {
            return flag == "1" || string.Equals(flag, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
