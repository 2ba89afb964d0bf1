using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Util;

namespace Intuit.Payroll.ServiceGateway.Api
{
	/// <remarks/>
    [Intuit.Payroll.ServiceGateway.Util.ImplementationTypeName("EFPEnrollment")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00AF2E6A-F06B-4aa1-91C3-5DE97B282CF8")]
	public interface IEFPEnrollment
    {
		/// <remarks/>
        string AgencyCode { get; set; }

		/// <remarks/>
        string AgencyDescription { get; set; }

		/// <remarks/>
        string TransactionId { get; set; }

		/// <remarks/>
        string EnrollmentGroupId { get; set; }

		/// <remarks/>
        string Payload { get; set; }
    }
}
