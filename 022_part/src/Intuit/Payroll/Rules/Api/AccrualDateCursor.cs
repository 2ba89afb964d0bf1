using System;

namespace Intuit.Payroll.Rules.Api
{
    /// <summary>
    /// The accrual date as the links of the payment period chain move it.
    /// </summary>
    public struct AccrualDateCursor
    {
        private DateTime date;

        public AccrualDateCursor(DateTime date)
        {
            this.date = date;
        }

        public DateTime c()
        {
            return date;
        }

        public void b(DateTime value)
        {
            date = value;
        }
    }
}
