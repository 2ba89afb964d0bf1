using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
	/// <remarks/>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPTransactionResponse")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6F9D8F57-06C0-4e29-B578-6E2EC407AD44")]	    
    public interface IEFPTransactionResponse
	{	
		/// <remarks/>
        string Agency{ get; set; }
     
		/// <remarks/>
        MessageScope Scope { get; set; }

		/// <remarks/>
        IEFPTransactionAckList Acks { get; set; }

		/// <remarks/>
        IEFPTransactionErrorList Errors { get; set; }

		/// <remarks/>
        string Message { get; set; }

		/// <remarks/>
        long FilingId { get; set; }

		/// <remarks/>
        string StatusCode { get; set; }

		/// <remarks/>
        System.DateTime SubmissionDate { get; set; }

		/// <remarks/>
        System.DateTime Timestamp { get; set; }

		/// <remarks/>
        long TokenId { get; set; }

		/// <remarks/>
        string TransactionId { get; set; }

		/// <remarks/>
        TransactionType TransactionType { get; set; }
    }
}
