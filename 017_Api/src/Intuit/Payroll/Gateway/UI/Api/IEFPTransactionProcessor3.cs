/*
 * Extends the processor contract with payment, filing and combined payment-and-filing submissions.
 * Each one also takes agency credentials and a rememberCredentials flag, and returns an
 * IEFPTransactionCredRespList.
 */
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

namespace Intuit.Payroll.Gateway.UI.Api;

/// <summary>
/// These members are declared under a Guid of their own, so they leave the member layout of
/// IEFPTransactionProcessor2 unchanged.
/// </summary>
[ImplementationTypeName("EFPTransactionProcessor")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1DFAA5E7-DC00-4d61-AB12-7E124D0B7E2E")]
public interface IEFPTransactionProcessor3 : IEFPTransactionProcessor2
{
	IEFPTransactionCredRespList SyncSubmitPaymentWithCredential(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPAgencyCredentials agencyCredentials, bool rememberCredentials, long lastToken);

	IEFPTransactionCredRespList SyncSubmitFilingWithCredential(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, IEFPAgencyCredentials agencyCredentials, bool rememberCredentials, long lastToken);

	IEFPTransactionCredRespList SyncSubmitPaymentAndFilingWithCredential(IEFPServiceCredentials serviceCredentials, IEFPPayment payment, IEFPFiling filing, IEFPAgencyCredentials agencyCredentials, bool rememberCredentials, long lastToken);
}
