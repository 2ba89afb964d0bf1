namespace Intuit.Payroll.Gateway.UI.Api;

/// <summary>
/// The header that IEFPEnrollmentFacade.SubmitEnrollment sends with an enrollment's body.
/// </summary>
public class EFPEnrollmentRequestHeader
{
}
