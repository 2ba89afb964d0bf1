/*
 * Sets an accrual date cursor from the request's frequency, then hands the request and the
 * adjusted cursor on through c. Federal frequencies leave the cursor as it is. Custom annual,
 * monthly, quarterly and weekly frequencies move it to the scheduled day within its current year,
 * month or week. After every payroll run, it is offset from the request's own accrual date. Any
 * other frequency throws.
 */
using System;
using Intuit.Payroll.Rules.Api;

/// <summary>
/// Logic to calculate the next date or accrual date based on given accrual fequency
/// </summary>
internal class AccrualDateScheduler : PaymentPeriodRuleBase {
    public AccrualDateScheduler(PaymentPeriodRuleBase successor) {
        ek = successor;
    }

    /// <summary>
    /// The schedule is applied first, so c receives the already adjusted cursor.
    /// </summary>
    public override void UpdateAccrualDate(IPaymentPeriodRequest request, ref AccrualDateCursor accrualDate) {
        ApplyFrequencySchedule(request, ref accrualDate);
        this.c(request, ref accrualDate);
    }

    protected static void ApplyFrequencySchedule(IPaymentPeriodRequest request, ref AccrualDateCursor accrualDate) {
        switch (request.UserFrequency) {
            case UserFrequencyType.FedQuarterly:
            case UserFrequencyType.FedMonthly:
            case UserFrequencyType.FedSemiweekly:
            case UserFrequencyType.FedNextDay:
            case UserFrequencyType.FedAnnual:
                break;

            case UserFrequencyType.CustomAnnual:
                // Keeps the scheduled day but clamps it to the month's length; a schedule of Feb
                // 29 in 2023 gives Feb 28.
                int annualDay = Math.Min(request.UserScheduleDate.Day, ej.GetDaysInMonth(accrualDate.c().Year, request.UserScheduleDate.Month));
                accrualDate.b(new DateTime(accrualDate.c().Year, request.UserScheduleDate.Month, annualDay));
                break;

            case UserFrequencyType.CustomQuarterly:
            case UserFrequencyType.CustomMonthly:
                int year = accrualDate.c().Year;
                int month = accrualDate.c().Month;

                // For monthly and quarterly frequencies, UserScheduleNum is the day of the month,
                // clamped below; day 31 in April becomes April 30.
                int day = (int) request.UserScheduleNum;
                int daysInMonth = ej.GetDaysInMonth(year, month);

                if (daysInMonth < day) {
                    day = daysInMonth;
                }

                accrualDate.b(new DateTime(year, month, day));
                break;

            case UserFrequencyType.CustomWeekly:
                // Move the current date to the scheduled day of the week; if that lies before it, add a week
                int dayOfWeekNum = (int) accrualDate.c().DayOfWeek;
                // DayOfWeek counts Sunday as 0. If the cursor is on Thursday (4) and the target is
                // 2, the offset is -2, so it moves back to Tuesday and then a week on.
                int daysToEndOfWeek = (int) request.UserScheduleNum - dayOfWeekNum;

                accrualDate.b(accrualDate.c().AddDays(daysToEndOfWeek));

                if (daysToEndOfWeek < 0) {
                    accrualDate.b(ej.AddWeeks(accrualDate.c(), 1));
                }
                break;

            case UserFrequencyType.AfterEveryPayrollRun:
                // Only offsets of 0 to 6 are applied to request.AccrualDate; any other value
                // leaves that date unchanged. Both branches ignore the cursor's current value.
                if ((int) request.UserScheduleNum < 0 || (int) request.UserScheduleNum > 6) {
                    accrualDate.b(request.AccrualDate);
                } else {
                    accrualDate.b(ej.AddDays(request.AccrualDate, (int) request.UserScheduleNum));
                }
                break;

            default:
                throw new ArgumentException(String.Format("Frequency custom case not implemented for type '{0}' ", request.UserFrequency), "request.UserFrequency");
        }
    }
}
