using System;
using System.Globalization;
using ManagedCommon.Utils;

namespace QBMoneyBar.Model
{
    /// <summary>
    /// One income transaction of the money bar as the host sends it: text fields (dates as
    /// MM/dd/yyyy, amounts with a '.' decimal point, Paid as "1"/"0", Type as the transaction type
    /// code such as INVOICE). The typed values are read from that text.
    /// </summary>
    public class QBAllIncomeTransactionEntity
    {
        public int TransId { get; set; }
        public string DateAsString { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string DueDateAsString { get; set; }
        public string AmountDueAsString { get; set; }
        public string TotalAsString { get; set; }
        public string Status { get; set; }
        public string Num { get; set; }
        public string AgingAsString { get; set; }
        public string Paid { get; set; }
        public string Memo { get; set; }
        public string SentStatus { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
        public bool IsAccntRecievable { get; set; }
        public bool IsFullyInvoiced { get; set; }
        public bool NoPost { get; set; }

        /// <summary>
        /// An unreadable date reads as DateTime.MinValue.
        /// </summary>
        public DateTime Date
        {
            get { return DateTimeConverterUtil.TryParse(DateAsString) ?? DateTime.MinValue; }
        }

        public decimal AmountDue
        {
            get { return ToDecimal(AmountDueAsString); }
        }

        public decimal Total
        {
            get { return ToDecimal(TotalAsString); }
        }

        public bool Ispaid
        {
            get { return Paid == "1"; }
        }

        public bool IsInvoice { get { return Type == "INVOICE"; } }
        public bool IsCreditMemo { get { return Type == "CREDITMEMO"; } }
        public bool IsPayment { get { return Type == "PAYMENT"; } }
        public bool IsEstimate { get { return Type == "ESTIMATE"; } }
        public bool IsSalesReceipt { get { return Type == "SALESRECEIPT"; } }
        public bool IsRecievePayment { get { return Type == "RECEIVEPAYMENT"; } }
        public bool IsSalesOrder { get { return Type == "SALESORDER"; } }

        private static decimal ToDecimal(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
        }
    }
}
