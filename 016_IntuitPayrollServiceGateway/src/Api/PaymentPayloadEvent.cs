/*
 * Callback type that receives a payment payload as one string.
 */
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    [ComVisible(false)]
    public delegate void PaymentPayloadEvent(string payload);
}
