/*
 * A browser panel that opens on a blank page with its context menu shown.
 */
using System;
using System.Configuration;

using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// Summary description for MiniTopicPanel.
    /// </summary>
    [System.CLSCompliant(false)]
    public class MiniTopicPanel : BrowserPanelBase
    {
        # region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MiniTopicPanel()
        {
            mAxWebBrowser.Navigate("about:blank");
            ShowContextMenu = true;
            this.Name = "MiniTopicPanel";

            string paramValue = ConfigurationManager.AppSettings["DisplayTopicTitleInTitleBar"];
            // Only a DisplayTopicTitleInTitleBar setting equal to "yes", in any letter case, turns
            // on topic titles in the title bar; a missing setting or any other value leaves the
            // flag unchanged.
            if (paramValue != null && string.Compare(paramValue, "yes", true) == 0)
            {
                mDisplayTopicTitleInTitleBar = true;
            }
        }

        # endregion constructor
    }
}
