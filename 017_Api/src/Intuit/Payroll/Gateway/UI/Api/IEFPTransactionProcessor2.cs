/*
 * Extends the processor contract with a W2 warehousing submission that takes a filing, a lastToken
 * and a silentMode flag, under a separate Guid.
 */
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

namespace Intuit.Payroll.Gateway.UI.Api;

[ImplementationTypeName("EFPTransactionProcessor")]
[Guid("A3A77DB1-3E6A-4381-A86F-47950E0D7123")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEFPTransactionProcessor2 : IEFPTransactionProcessor
{
	IEFPTransactionResponseList SyncSubmitW2ForWarehousing(IEFPServiceCredentials serviceCredentials, IEFPFiling filing, long lastToken, bool silentMode);
}
