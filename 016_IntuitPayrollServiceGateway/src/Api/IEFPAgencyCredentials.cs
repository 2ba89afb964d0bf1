/*
 * Declares an IUnknown-based COM interface with a read-write user ID and PIN.
 */
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEFPAgencyCredentials
    {
		/// <remarks/>
        string UserID { get; set; }

		/// <remarks/>
        string PIN { get; set; }
    }
}
