/*
 * Pairs a response list with agency credentials and a StoreCredential flag, so results and agency
 * credentials come back together in one object.
 */
using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// IUnknown-only COM interface with a fixed ID.
    /// </summary>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPTransactionCredRespList")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7CC7771D-628A-483a-806D-A2F7BB90A562")]	
    public interface IEFPTransactionCredRespList
    {	
		/// <remarks/>
        IEFPTransactionResponseList TransactionResponseList { get; set; }

		/// <remarks/>
        IEFPAgencyCredentials AgencyCredentials { get; set; }

		/// <remarks/>
        bool StoreCredential { get; set; }
	}
}
