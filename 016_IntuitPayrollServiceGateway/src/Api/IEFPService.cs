/*
 * Declares the service calls kept out of COM. GetStatus, Submit and Synchronize each return a
 * response list, two calls return agency and form-type strings, and two calls configure the
 * endpoint.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <remarks/>
    [ComVisible(false)]
    public interface IEFPService
    {
        /// <remarks/>
        IEFPTransactionResponseList GetStatus(IEFPStatusRequest statusRequest);        

        /// <remarks/>
        string[] GetSupportedAgencies();

        /// <remarks/>             
        string[] GetSupportedFormTypes();        
        
        /// <remarks/>
        IEFPTransactionResponseList Submit(IEFPTransactionRequest transactionRequest);        

        /// <remarks/>
        IEFPTransactionResponseList Synchronize(IEFPSynchronizeRequest synchronizeRequest);

        /// <summary>
        /// Because this takes a Uri, a malformed address fails where the caller builds the Uri.
        /// </summary>
        void SetServiceURL( Uri uri );
        void SetProductionMode( bool isProduction );
	}
}
