/*
 * Pairs caller credentials with LastToken as the input that IEFPService.Synchronize takes.
 * LastToken is a long, the same type as each response's TokenId.
 */
using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// Exposed to COM through IUnknown only, under a fixed interface ID.
    /// </summary>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPSynchronizeRequest")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C290DEC8-EF19-432b-B498-C15A702046EF")]	
    public interface IEFPSynchronizeRequest
    {
		/// <remarks/>
        IEFPServiceCredentials ServiceCredentials { get; set; }

		/// <remarks/>
        long LastToken { get; set; }
    }
}
