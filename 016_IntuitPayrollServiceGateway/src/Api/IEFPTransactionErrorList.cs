/*
 * Defines a COM-friendly list of transaction errors. Count and Item(index) read it, while Add,
 * Delete and Clear change it. Item is a method, not a C# indexer, so callers write Item(i).
 */
using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
	[Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPTransactionErrorList")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D30C3188-B1D2-4d1e-9EEE-23F46BB34EE8")]       
    public interface IEFPTransactionErrorList
    {
		/// <remarks/>
	    int Count { get; }		
		
		/// <remarks/>
		IEFPTransactionError Item(int index);

		/// <remarks/>
		int Add(IEFPTransactionError value);

		/// <remarks/>
		void Delete(int index);

		/// <remarks/>
		void Clear();
	}
}
