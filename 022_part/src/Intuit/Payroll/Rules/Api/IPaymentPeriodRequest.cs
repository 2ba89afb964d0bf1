/*
 * The read-only request that payment period rule links receive in Apply; PaymentPeriodRequest is
 * the settable form that callers fill.
 */
using System;

namespace Intuit.Payroll.Rules.Api
{
    public interface IPaymentPeriodRequest
    {
        PaymentPeriodRequestType RequestType { get; }

        UserFrequencyType UserFrequency { get; }

        DateTime UserScheduleDate { get; }

        int UserScheduleNum { get; }

        DateTime AccrualDate { get; }

        string PaymentTemplateId { get; }

        string SubmitMethodId { get; }

        string FrequencyId { get; }
    }
}
