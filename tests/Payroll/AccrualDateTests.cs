/*
 * Runs the host's payroll-accrual-date command in process and checks its exit code and the accrual
 * date it prints. Ids supplies the three IDs a successful request carries. Leaving out
 * PaymentTemplateId makes the command refuse with exit code 1.
 */
using System.Linq;
using Xunit;

namespace Tests.Payroll
{
    public class AccrualDateTests
    {
        private const string Ids = " PaymentTemplateId=T SubmitMethodId=S FrequencyId=F";

        [Fact]
        public void AccrualDate_ClampsAMonthlyDayAndRefusesAMissingTemplate()
        {
            // February 2024 has 29 days, so monthly day 31 is clamped to 2024-02-29.
            Assert.Equal((0, "accrual date: 2024-02-29\n"), Run("UserFrequency=CustomMonthly AccrualDate=2024-02-14 UserScheduleNum=31" + Ids));
            var (code, output) = Run("UserFrequency=CustomMonthly AccrualDate=2024-02-14 SubmitMethodId=S FrequencyId=F");
            Assert.Equal(1, code);
            Assert.StartsWith("refused: ", output);
        }

        /// <summary>
        /// 2024-02-14 is a Wednesday: weekly day 1 gives Monday the 19th and day 5 gives Friday the
        /// 16th. 2023 is not a leap year, so 29 February becomes the 28th.
        /// </summary>
        [Theory]
        [InlineData("UserFrequency=CustomWeekly AccrualDate=2024-02-14 UserScheduleNum=1", "2024-02-19")]
        [InlineData("UserFrequency=CustomWeekly AccrualDate=2024-02-14 UserScheduleNum=5", "2024-02-16")]
        [InlineData("UserFrequency=CustomAnnual AccrualDate=2024-02-14 UserScheduleDate=2000-07-04", "2024-07-04")]
        [InlineData("UserFrequency=CustomAnnual AccrualDate=2023-02-14 UserScheduleDate=2024-02-29", "2023-02-28")]
        [InlineData("UserFrequency=AfterEveryPayrollRun AccrualDate=2024-02-14 UserScheduleNum=3", "2024-02-17")]
        [InlineData("UserFrequency=AfterEveryPayrollRun AccrualDate=2024-02-14 UserScheduleNum=7", "2024-02-14")]
        [InlineData("UserFrequency=FedMonthly AccrualDate=2024-02-14 UserScheduleNum=3", "2024-02-14")]
        public void Scheduler_MovesTheDateByFrequency(string request, string expected)
        {
            Assert.Equal((0, "accrual date: " + expected + "\n"), Run(request + Ids));
        }

        [Fact]
        public void Validator_RefusesAnUnsetAccrualDate()
        {
            Assert.Equal(1, Run("UserFrequency=FedMonthly" + Ids).Code);
        }

        private static (int Code, string Output) Run(string args)
        {
            // Arguments are split on spaces, so no value may contain one.
            return HostCommand.Run("payroll-accrual-date", args.Split(' ').ToArray());
        }
    }
}
