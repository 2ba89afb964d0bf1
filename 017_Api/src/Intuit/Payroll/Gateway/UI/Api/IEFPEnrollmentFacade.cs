/*
 * Submits an enrollment from a header and string body; hidden from COM clients.
 */
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Api;

namespace Intuit.Payroll.Gateway.UI.Api;

[ComVisible(false)]
public interface IEFPEnrollmentFacade
{
	IEFPTransactionResponse SubmitEnrollment(EFPEnrollmentRequestHeader header, string body);
}
