/*
 * Bit flags that select workflow options, hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    [Guid("881D73D0-D3AA-44f3-92B9-58635CE9BDD2"), Flags, ComVisible(false)]
    public enum WorkflowConfigFlags : uint 
    {        
        None        = 0,
        Credentials = 1,
        Progress    = 2,
        Confirmation = 4,
        Errors          = 8,
        /// <summary>
        /// The uint base lets All be 0xFFFFFFFF, every bit, so it covers the four named flags (sum
        /// 15) and any added later.
        /// </summary>
        All             = 0xFFFFFFFF
    };
}
