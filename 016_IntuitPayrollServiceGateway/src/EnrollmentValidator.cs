/*
 * Rejects an enrollment that is null, has a null payload, or has a blank agency code, enrollment
 * group ID or transaction ID, throwing ValidationException at the first failed check.
 */
using Intuit.Payroll.ServiceGateway.Api;

class EnrollmentValidator : ValidatorBase
{
    public static void Validate(IEFPEnrollment enrollment)
    {
        // All five checks build their message from the same string and this same key, so the
        // messages are built the same way whichever check fails.
        int key = 8;
        if (enrollment == null)
        {
            throw new ValidationException("Null object".ObfuscationStr(key));
        }
        // The null check on enrollment must stay first, because this and every later check read
        // members of enrollment.
        if (enrollment.Payload == null)
        {
            throw new ValidationException("Null object".ObfuscationStr(key));
        }
        if (ValidatorBase.IsBlank(enrollment.AgencyCode))
        {
            throw new ValidationException("Null object".ObfuscationStr(key));
        }
        if (ValidatorBase.IsBlank(enrollment.EnrollmentGroupId))
        {
            throw new ValidationException("Null object".ObfuscationStr(key));
        }
        if (ValidatorBase.IsBlank(enrollment.TransactionId))
        {
            throw new ValidationException("Null object".ObfuscationStr(key));
        }
    }
}
