/*
 * Empty IUnknown-based COM interface; it declares no members.
 */
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEFPTransactionAckList
    {
    }
}
