using System.Globalization;

namespace Intuit.Payroll.Rules.Api
{
    /// <summary>
    /// A link of the payment period chain: each link does its step, then hands the request on to ek.
    /// </summary>
    public abstract class PaymentPeriodRuleBase
    {
        protected static readonly Calendar ej = new GregorianCalendar();

        protected PaymentPeriodRuleBase ek;

        public virtual void Apply(IPaymentPeriodRequest request, ref AccrualDateCursor cursor)
        {
            UpdateAccrualDate(request, ref cursor);
        }

        public virtual void UpdateAccrualDate(IPaymentPeriodRequest request, ref AccrualDateCursor cursor)
        {
            c(request, ref cursor);
        }

        protected void c(IPaymentPeriodRequest request, ref AccrualDateCursor cursor)
        {
            if (ek != null)
            {
                ek.Apply(request, ref cursor);
            }
        }
    }
}
