/*
 * RulesBased is the only kind and the value of an unset field.
 */
namespace Intuit.Payroll.Rules.Api
{
    public enum PaymentPeriodRequestType
    {
        RulesBased
    }
}
