/*
 * Holds the caller's identity, its keys and sender details for a service request, plus an
 * email-notification switch. Both the submit request and the synchronize request carry one of
 * these.
 */
using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// The fixed Guid keeps this interface's identity stable for COM clients that bind to it.
    /// </summary>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPServiceCredentials")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8A333330-A58B-462e-86E6-B2972A92D824")]	
    public interface IEFPServiceCredentials
    {	
		/// <remarks/>
         string ClientApplication { get; set; }

		/// <remarks/>
         string Version { get; set; }

		/// <remarks/>
         string SubscriptionKey { get; set; }

		/// <remarks/>
         string ServiceKey { get; set; }

		/// <remarks/>
         string SenderId { get; set; }

		/// <remarks/>
		 string TargetServiceCode { get; set; }
		
		/// <remarks/>
		 string LegalName { get; set; }

		/// <remarks/>
		 string SenderEmail { get; set; }

		/// <remarks/>
		bool EmailNotification { get; set; }
    }
}
