using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <remarks/>
    [Guid("52276309-095b-346f-8fb1-55fc71501af2")]
    public enum MessageScope {
        /// <remarks/>
        ALL,

        /// <remarks/>
        USER,

        /// <remarks/>
        FILING,

        /// <remarks/>
        CLIENT_APP,
    }
}
