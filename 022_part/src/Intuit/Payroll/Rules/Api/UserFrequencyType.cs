/*
 * Schedules a request can name; FedQuarterly, listed first, is the value of an unset field.
 */
namespace Intuit.Payroll.Rules.Api
{
    public enum UserFrequencyType
    {
        FedQuarterly,
        FedMonthly,
        FedSemiweekly,
        FedNextDay,
        FedAnnual,
        CustomAnnual,
        CustomQuarterly,
        CustomMonthly,
        CustomWeekly,
        AfterEveryPayrollRun
    }
}
