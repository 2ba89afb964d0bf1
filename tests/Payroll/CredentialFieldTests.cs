/*
 * Checks the rules a credential input field applies to a single value. One test goes through a
 * host command; the rest call the validator factory directly with a field description and read
 * back the messages it collects. Each case builds a CredentialFormInputField whose settings
 * (length bounds, numeric-only, allow zero, pattern, required) decide which message, if any, comes
 * back.
 */
using Xunit;

namespace Tests.Payroll
{
    public class CredentialFieldTests
    {
        /// <summary>
        /// Wraps the value in a one-element array and passes the list by ref, so the validator adds
        /// its messages to the list created here; an empty result means the value passed.
        /// </summary>
        private static ErrorList Validate(string value, CredentialFormInputField field)
        {
            var errors = new ErrorList();
            CredentialValidatorFactory.CreateValidator(field).IsValid(new[] { value }, ref errors);
            return errors;
        }

        [Fact]
        public void ValidateField_ReportsAZeroToken()
        {
            // The host command takes the field settings as Key=value arguments and exits with 1
            // when the value fails.
            var (code, output) = HostCommand.Run("payroll-validate-field", "0", "FieldID=Token", "IsNumericOnly=true", "IsRequired=true");
            Assert.Equal(1, code);
            Assert.Contains("error: Enter a whole number other than zero.", output);
        }

        [Fact]
        public void LengthRules_MinimumMaximumAndRange_AccessCodeHasOnlyTheMinimum()
        {
            // With both bounds set, a 4-character UserId gets the range message; the same settings
            // on AccessCode let "1234" pass, and only "1" fails, so AccessCode checks just the
            // minimum.
            Assert.Equal(new[] { "Enter 2 to 3 characters." }, Validate("1234", new CredentialFormInputField { FieldID = GatewayCredentialField.UserId, MinimumLength = 2, Length = 3 }));
            Assert.Empty(Validate("1234", new CredentialFormInputField { FieldID = GatewayCredentialField.AccessCode, MinimumLength = 2, Length = 3 }));
            Assert.Equal(new[] { "Enter at least 2 characters." }, Validate("1", new CredentialFormInputField { FieldID = GatewayCredentialField.AccessCode, MinimumLength = 2, Length = 3 }));
            Assert.Equal(new[] { "Enter no more than 3 characters." }, Validate("1234", new CredentialFormInputField { FieldID = GatewayCredentialField.CompanyId, Length = 3 }));
        }

        [Fact]
        public void NumericRules_AccountNumIsNotParsed_AllowZeroAcceptsZeroButNotLetters()
        {
            // AccountNum with IsNumericOnly still accepts "12-34", so its value is not parsed as a
            // number.
            Assert.Empty(Validate("12-34", new CredentialFormInputField { FieldID = GatewayCredentialField.AccountNum, IsNumericOnly = true }));
            var code = new CredentialFormInputField { FieldID = GatewayCredentialField.AccessCode, IsNumericOnly = true, AllowZero = true };
            Assert.Empty(Validate("0", code));
            Assert.Equal(new[] { "Enter digits only." }, Validate("1x", code));
        }

        [Fact]
        public void PatternRule_ReportsTheFieldsOwnMessage()
        {
            var field = new CredentialFormInputField { FieldID = GatewayCredentialField.ClientId, RegexText = "^[A-Z]{2}$", RegexErrorUIString = "Two capitals" };
            Assert.Empty(Validate("AB", field));
            Assert.Equal(new[] { "Two capitals" }, Validate("ab", field));
        }

        [Fact]
        public void EmptyValue_FailsOnlyWhenRequired()
        {
            Assert.Equal(new[] { "This field is required." }, Validate("", new CredentialFormInputField { FieldID = GatewayCredentialField.Password, IsRequired = true, MinimumLength = 4 }));
            Assert.Equal(new[] { "This field is required." }, Validate("", new CredentialFormInputField { FieldID = GatewayCredentialField.Token, IsRequired = true, IsNumericOnly = true, MinimumLength = 4 }));
            Assert.Empty(Validate("", new CredentialFormInputField { FieldID = GatewayCredentialField.Password, MinimumLength = 4, RegexText = "x" }));
        }
    }
}
