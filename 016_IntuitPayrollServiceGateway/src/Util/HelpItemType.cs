using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Util
{
    /// <remarks/>
    [ComVisible(false)]
    public enum HelpItemType
    {
        /// <remarks/>
        [XmlEnum("System.String")]
        SystemString, 
    }
}
