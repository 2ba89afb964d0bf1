/*
 * Declares the COM-visible contract for submitting payments, filings and enrollments. The Create
 * methods, including the test variants, return the credential and payload objects that the submit
 * methods accept. Submit methods return one transaction response, while the Sync methods and
 * Synchronize take a lastToken and return a response list.
 */
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

namespace Intuit.Payroll.Gateway.UI.Api;

/// <summary>
/// With InterfaceIsIUnknown, COM clients reach members by their position in declaration order, so
/// reordering or inserting members under this Guid would break compiled callers.
/// </summary>
[ImplementationTypeName("EFPTransactionProcessor")]
[Guid("3EA1A4B9-E26B-4854-B9F3-0E83BA1FE6C9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEFPTransactionProcessor
{
	IEFPTransactionResponse SubmitPayment(IEFPServiceCredentials serviceCredentials, IEFPPayment payment);

	IEFPTransactionResponseList SyncSubmitPayment(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, long lastToken);

	IEFPTransactionResponseList Synchronize(IEFPServiceCredentials serviceCredentials, long lastToken);

	IEFPServiceCredentials CreateServiceCredentials();

	IEFPPayment CreatePayment();

	IEFPPayment CreateTestPayment();

	IEFPServiceCredentials CreateTestServiceCredentials();

	IEFPTransactionResponse SubmitEnrollment(IEFPServiceCredentials serviceCredentials, IEFPEnrollment enrollment);

	IEFPTransactionResponse SubmitFiling(IEFPServiceCredentials serviceCredentials, IEFPFiling filing);

	IEFPTransactionResponseList SyncSubmitFiling(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, long lastToken);

	IEFPEnrollment CreateEFPEnrollment();

	IEFPFiling CreateEFPFiling();

	IEFPTransactionResponse SubmitPaymentAndFiling(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing);

	IEFPTransactionResponseList SyncSubmitPaymentAndFiling(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing, long lastToken);
}
