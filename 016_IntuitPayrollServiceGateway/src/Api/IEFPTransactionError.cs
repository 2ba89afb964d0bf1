using System;
using Intuit.Payroll.ServiceGateway.Util;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
	/// <remarks/>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPTransactionError")]    
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BAA4E548-D7CF-48de-AFFB-F3E5584E7BFC")]	    
    public interface IEFPTransactionError
	{			
		/// <remarks/>
         string ProblemDescription { get; set; }

		/// <remarks/>
         string SolutionDescription { get; set; }

		/// <remarks/>
        string AgencyErrorCode { get; set; }
	}
}
