/*
 * Relays SOAP payload strings from whoever fires them to the subscribers of two events, through
 * one shared instance returned by GetInstance.
 */
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// Hands the SOAP messages that the gateway's extensions trace to whoever listens.
    /// </summary>
    [ComVisible(false)]
    public sealed class EFPEventMediator
    {
        private static readonly EFPEventMediator _instance = new EFPEventMediator();

        public event OutboundSOAPEvent OutboundSOAP;

        public event InboundSOAPEvent InboundSOAP;

        public static EFPEventMediator GetInstance()
        {
            return _instance;
        }

        public void FireOutboundSOAPEvent(string payload)
        {
            // With no subscriber nothing happens; otherwise the handlers run synchronously on the
            // caller's thread.
            OutboundSOAP?.Invoke(payload);
        }

        public void FireInboundSOAPEvent(string payload)
        {
            InboundSOAP?.Invoke(payload);
        }
    }
}
