using System;
using System.Collections.Generic;

namespace PaymentCenter.ViewModel {
    /// <summary>
    /// The Payment Center window's state: the customers with open invoices that the host hands over,
    /// the reminder e-mail texts and the links it shows.
    /// </summary>
    public class PaymentCenterViewModel {
        private static readonly PaymentCenterViewModel instance = new PaymentCenterViewModel();
        private readonly string hapId = Guid.NewGuid().ToString();

        public static PaymentCenterViewModel Instance {
            get { return instance; }
        }

        public IList<PaymentItem> PaymentItems { get; } = new List<PaymentItem>();

        public int TotalPaymentItems { get; set; }
        public string OCDableLinkDisplayText { get; set; }
        public string OCDableLinkURL { get; set; }
        public string BetaID { get; set; }
        public string EmailFrom { get; set; }
        public string OverdueEmailSubject { get; set; }
        public string OverdueEmailText { get; set; }
        public string AlmostOverdueEmailSubject { get; set; }
        public string AlmostOverdueEmailText { get; set; }

        public event EventHandler ViewRefresh;

        public void DoViewRefresh() {
            ViewRefresh?.Invoke(this, EventArgs.Empty);
        }

        public string getHapID() {
            return hapId;
        }
    }
}
