/*
 * Sets up a browser pane that opens on a blank page, turns on its context menu, and reads the
 * DisplayTopicTitleInTitleBar app setting to decide whether the topic title goes in the title bar.
 * It also defines a small holder pairing an original search keyword with its short form.
 */
#region using

using System;
using System.Windows.Forms;
using System.Configuration;

using Intuit.Jalrato.Map.HelpSystem;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub;

#endregion

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes
{
    [CLSCompliant(false)]
    public class MiniTopicPanel : BrowserPanelBase
    {
        public MiniTopicPanel()
            : base()
        {
            this.mAxWebBrowser.Navigate("about:blank");

            // context menu for this pane = ON 
            ShowContextMenu = true;

            this.Name = "MiniTopicPanel";

            string displayTopicTitleInTitleBar = ConfigurationManager.AppSettings["DisplayTopicTitleInTitleBar"];

            // AppSettings gives null for a missing key, so the flag is then left as inherited. The
            // comparison ignores case, so "Yes" or "YES" also turn it on.
            if (displayTopicTitleInTitleBar != null &&
                   (String.Compare(displayTopicTitleInTitleBar, "yes", true) == 0) )
            {
                mDisplayTopicTitleInTitleBar = true;
            }
        }
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public class SearchedKeyWordPairs
    {
        public string keyWordOrig { get; set; }
        public string keyWordShort { get; set; }

        public SearchedKeyWordPairs(string KeyWordOrig, string KeyWordShort)
        {
            this.keyWordOrig = KeyWordOrig; 
            this.keyWordShort = KeyWordShort;

        }

    }
}
