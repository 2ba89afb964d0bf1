/*
 * Checks EFP agency credentials and throws ValidationException at the first failure, in this
 * order: a null object, then a blank user ID, then a blank PIN.
 */
using Intuit.Payroll.ServiceGateway.Api;

class AgencyCredentialsValidator : ValidatorBase
{
    public static void Validate(IEFPAgencyCredentials credentials)
    {
        if (credentials == null)
        {
            throw new ValidationException("Null object".ObfuscationStr(0));
        }
        // The user ID is checked before the PIN, so credentials with both fields blank report only
        // the user ID failure, because the throw stops ValidatePin from running.
        ValidateUserId(credentials);
        ValidatePin(credentials);
    }

    private static void ValidatePin(IEFPAgencyCredentials credentials)
    {
        if (ValidatorBase.IsBlank(credentials.PIN))
        {
            throw new ValidationException("Null object".ObfuscationStr(5));
        }
    }

    private static void ValidateUserId(IEFPAgencyCredentials credentials)
    {
        if (ValidatorBase.IsBlank(credentials.UserID))
        {
            throw new ValidationException("Null object".ObfuscationStr(9));
        }
    }
}
