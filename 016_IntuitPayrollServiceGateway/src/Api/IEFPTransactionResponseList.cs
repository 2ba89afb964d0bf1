/*
 * Has the same list shape as the error list but holds transaction responses. GetStatus, Submit and
 * Synchronize all return one of these, and callers walk it with Count and Item(index).
 */
using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
	[Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPTransactionResponseList")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("10E3EA8F-0B9D-4ed0-BF74-78AFF4F24044")]    
    public interface IEFPTransactionResponseList
    {
		/// <remarks/>
	    int Count { get; }		
		
		/// <remarks/>
		IEFPTransactionResponse Item(int index);
		
		/// <remarks/>
		int Add(IEFPTransactionResponse value);

		/// <remarks/>
        void Delete(int index);

		/// <remarks/>
        void Clear();
	}
}
