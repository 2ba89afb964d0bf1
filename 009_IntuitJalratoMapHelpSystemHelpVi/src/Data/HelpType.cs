using System;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Data
{
    /// <summary>
    /// Enum HelpType 
    /// </summary>
    public enum HelpType
    {
        /// <summary>
        /// The howto
        /// </summary>
        HOWTO,
        /// <summary>
        /// The troubleshoot
        /// </summary>
        TROUBLESHOOT,
        /// <summary>
        /// The community
        /// </summary>
        COMMUNITY,
        /// <summary>
        /// The federated
        /// </summary>
        FEDERATED,
        /// <summary>
        /// The error
        /// </summary>
        ERROR,
        SUPPORTED
    }
}
