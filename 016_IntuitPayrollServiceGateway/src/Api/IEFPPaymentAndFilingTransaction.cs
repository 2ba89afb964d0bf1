/*
 * Groups a transaction header, a payment and a filing into one COM-exposed transaction object.
 */
using System;
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Util;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// The Guid pins the interface ID for COM clients, and the IUnknown layout means calls bind
    /// through the vtable, not IDispatch.
    /// </summary>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPPaymentAndFilingTransaction")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4F204EB8-6DE8-43fe-99E8-5EF87E19321E")]	
    public interface IEFPPaymentAndFilingTransaction
    {
		/// <remarks/>
        IEFPTransactionHeader TransactionHeader { get; set; }

		/// <remarks/>
        IEFPPayment Payment { get; set; }

		/// <remarks/>
        IEFPFiling Filing { get; set; }
    }
}
