using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <remarks/>
    [Guid("BD6BD346-D514-4f29-83E7-89D31E2981C8")]
    public enum TransactionType {	
        /// <remarks/>
        Enrollment,
			
        /// <remarks/>
        Payment,

        /// <remarks/>
        Filing,

        /// <remarks/>
        Unknown,

        /// <remarks/>
        PaymentAndFiling,

        /// <remarks/>
        W2Warehouse,
    }
}
