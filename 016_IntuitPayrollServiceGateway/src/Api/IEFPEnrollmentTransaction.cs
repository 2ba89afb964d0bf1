using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
	/// <remarks/>
    [ComVisible(false)]
    public interface IEFPEnrollmentTransaction
    {
		/// <remarks/>
        IEFPTransactionHeader TransactionHeader { get; set; }

		/// <remarks/>
        IEFPEnrollment Enrollment { get; set; }
    }
}
