/*
 * Runs the host's enrollment validation command against a complete set of Key=value arguments and
 * against copies with one value removed or blanked. The output reports the enrollment fields and
 * the agency credentials (UserID, PIN) separately, and any refusal gives exit code 1.
 */
using System.Linq;
using Xunit;

namespace Tests.Payroll
{
    public class EnrollmentTests
    {
        /// <summary>
        /// Six arguments that together pass both checks; the tests drop or alter one at a time.
        /// </summary>
        private static readonly string[] Valid = { "AgencyCode=CA", "EnrollmentGroupId=G1", "TransactionId=T1", "Payload=x", "UserID=u", "PIN=1" };

        [Fact]
        public void ValidateEnrollment_AcceptsACompleteOne()
        {
            var (code, output) = HostCommand.Run("payroll-validate-enrollment", Valid);
            Assert.Equal(0, code);
            Assert.Contains("enrollment: valid", output);
            Assert.Contains("agency credentials: valid", output);
        }

        [Theory]
        [InlineData("Payload", "enrollment: refused")]
        [InlineData("AgencyCode", "enrollment: refused")]
        [InlineData("EnrollmentGroupId", "enrollment: refused")]
        [InlineData("TransactionId", "enrollment: refused")]
        [InlineData("UserID", "agency credentials: refused")]
        [InlineData("PIN", "agency credentials: refused")]
        public void EachMissingValue_IsRefused(string missing, string expected)
        {
            // Matching on the key plus "=" removes exactly that argument and no other whose key
            // merely starts the same way.
            var (code, output) = HostCommand.Run("payroll-validate-enrollment", Valid.Where(a => !a.StartsWith(missing + "=")).ToArray());
            Assert.Equal(1, code);
            Assert.Contains(expected, output);
        }

        [Fact]
        public void BlankValue_CountsAsMissing()
        {
            // "PIN= " holds only a space and is refused just like an absent PIN.
            var (code, output) = HostCommand.Run("payroll-validate-enrollment", Valid.Select(a => a == "PIN=1" ? "PIN= " : a).ToArray());
            Assert.Equal(1, code);
            Assert.Contains("agency credentials: refused", output);
        }
    }
}
