using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <remarks/>
    [ComVisible(false)]
    public delegate void InboundSOAPEvent(string payload);
}
