using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
	/// <remarks/>
    [ComVisible(false)]
    public interface IEFPTransactionRequest
    {	
		/// <remarks/>
        IEFPServiceCredentials ServiceCredentials { get; set; }

		/// <remarks/>
        IEFPPaymentTransaction PaymentTransaction { get; set; }

		/// <remarks/>
        IEFPFilingTransaction FilingTransaction { get; set; }
		
		/// <remarks/>
        IEFPEnrollmentTransaction EnrollmentTransaction { get; set; }

		/// <remarks/>
        IEFPPaymentAndFilingTransaction PaymentAndFilingTransaction { get; set; }
        
        /// <remarks/>
        IEFPW2WarehousingTransaction W2WarehousingTransaction { get; set; }
	}
}
