/*
 * Runs the host's SOAP trace command and expects both the outbound XML and the inbound envelope in
 * the output, with the BiWeekly period type passed in appearing nowhere and the result reporting
 * none.
 */
using Xunit;

namespace Tests.Payroll
{
    public class GatewaySoapTests
    {
        [Fact]
        public void SoapTrace_TracesBothWaysWithoutTheBiWeeklyPeriod()
        {
            var (code, output) = HostCommand.Run("payroll-soap-trace", "TransactionId=T7", "PeriodTypeCode=BiWeekly", "port=8779");
            Assert.Equal(0, code);
            Assert.Contains("outbound: <?xml", output);
            Assert.DoesNotContain("BiWeekly", output);
            Assert.Contains("inbound: <soap:Envelope", output);
            Assert.Contains("result: EFE_SUBMIT T7 period type: none", output);
        }
    }
}
