using System;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    /// <summary>
    /// Enum SearchMode.
    /// </summary>
    public enum SearchMode
    {
        /// <summary>
        /// The pre search mode.
        /// </summary>
        PreSearch,
        /// <summary>
        /// The post search mode.
        /// </summary>
        PostSearch
    }
}
