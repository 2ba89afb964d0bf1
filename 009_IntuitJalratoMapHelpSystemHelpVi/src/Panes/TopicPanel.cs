/*
 * A browser panel that starts on a blank page, allows the context menu and passes on back and
 * forward availability. A help item id is turned into an address through DataAccessManager before
 * navigating, while the URL handler navigates to the address it is given.
 */
using System;
using System.Drawing;
using SHDocVw;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.JSCallableLibrary;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes
{
    /// <summary>
    /// The Help Article window's topic panel. Its owner subscribes it to the script functions'
    /// events: a help item id shows that item's topic, a topic address is shown as it is.
    /// </summary>
    [CLSCompliant(false)]
    public class TopicPanel : BrowserPanelBase
    {
        public EventHandler<ForwardOrBackStateChangeEventArgs> OnForwardOrBack;

        public TopicPanel()
        {
            mAxWebBrowser.Navigate("about:blank");
            BackColor = Color.White;
            ShowContextMenu = true;
            // The browser raises this event for other commands too. Only back and forward are
            // passed on, each with whether that direction is now enabled.
            mAxWebBrowser.CommandStateChange += (s, e) =>
            {
                if (e.command == (int)CommandStateChangeConstants.CSC_NAVIGATEBACK || e.command == (int)CommandStateChangeConstants.CSC_NAVIGATEFORWARD)
                    OnForwardOrBack?.Invoke(this, new ForwardOrBackStateChangeEventArgs((CommandStateChangeConstants)e.command, e.enable));
            };
        }

        public void Print()
        {
            // The user is prompted with the print dialog instead of printing at once.
            mAxWebBrowser.ExecWB(OLECMDID.OLECMDID_PRINT, OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER);
        }

        public void GoBack()
        {
            mAxWebBrowser.GoBack();
        }

        public void GoForward()
        {
            mAxWebBrowser.GoForward();
        }

        public void ShowTopicEventHandler(object sender, ShowTopicEventArgs e)
        {
            string url = DataAccessManager.UrlFromHelpItemId(e.helpItemID);
            // An id with no topic address gives null, and the current page stays.
            if (url != null)
                Navigate(url);
        }

        public void ShowTopicEventHandlerURL(object sender, ShowTopicEventArgs e)
        {
            // ShowTopicURL puts the link into helpItemID, so here the field holds an address. An
            // empty one is ignored.
            if (!String.IsNullOrEmpty(e.helpItemID))
                Navigate(e.helpItemID);
        }
    }
}
