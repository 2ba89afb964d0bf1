namespace QBProActiveView.AlertTemplates
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The maintenance alerts shown over the host's windows, by window.
    /// </summary>
    public static class HostWinAlertMap
    {
        private static readonly Dictionary<IntPtr, string> _alertsByWindow = new Dictionary<IntPtr, string>();

        public static void ClearAll()
        {
            _alertsByWindow.Clear();
        }
    }
}
