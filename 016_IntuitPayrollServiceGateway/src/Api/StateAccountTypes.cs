/*
 * Names the kinds of state account number a payment can carry in StateAccountType. The members
 * have implicit values 0 through 7, in declared order.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// Reordering the members changes the numbers COM clients see.
    /// </summary>
    [Guid("3f89bde7-be8d-3256-a3c5-e898fa1443e9")]
    public enum StateAccountTypes {
        /// <remarks/>
        WithholdingAccountNo,

        /// <remarks/>
        UIAccountNo,

        /// <remarks/>
        StateControlNo,

        /// <remarks/>
        EFileAccountNo,

        /// <remarks/>
        EFTAccountNo,

        /// <remarks/>
        StateRegistrationNo,

        /// <remarks/>
        StateAccountID,

        /// <remarks/>
        CentralRegistrationNumber,
    }
}
