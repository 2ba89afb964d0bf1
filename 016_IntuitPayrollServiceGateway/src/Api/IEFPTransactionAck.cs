/*
 * Carries one acknowledgement as raw text, a timestamp and a confirmation number. A response
 * reaches these through its Acks list.
 */
using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// The stable Guid lets COM clients keep binding to this interface.
    /// </summary>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPTransactionAck")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("829665C6-9465-4534-9509-52AE89BC0A0B")]	
    public interface IEFPTransactionAck
	{			
		/// <remarks/>
         string RawAck { get; set; }

		/// <remarks/>
         System.DateTime AckTimeStamp { get; set; }

		/// <remarks/>
		 string ConfirmationNumber { get; set; }
	}
}
