/*
 * The settable form of the request: fill it, then pass it as IPaymentPeriodRequest. Unset members
 * keep their defaults: RulesBased, FedQuarterly, DateTime.MinValue, zero and null.
 */
using System;

namespace Intuit.Payroll.Rules.Api
{
    public class PaymentPeriodRequest : IPaymentPeriodRequest
    {
        public PaymentPeriodRequestType RequestType { get; set; }

        public UserFrequencyType UserFrequency { get; set; }

        public DateTime UserScheduleDate { get; set; }

        public int UserScheduleNum { get; set; }

        public DateTime AccrualDate { get; set; }

        public string PaymentTemplateId { get; set; }

        public string SubmitMethodId { get; set; }

        public string FrequencyId { get; set; }
    }
}
