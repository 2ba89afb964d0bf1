using System;
using System.Configuration;
using System.Drawing;

using SHDocVw;

using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// A TopicPanel is a specialization of a BrowserPanel
    /// that is geared towards displaying help topics.
    /// </summary>
    [CLSCompliant(false)]
    public class TopicPanel : BrowserPanelBase
    {
        //event occurs when backward or forward button availability is changed
        public EventHandler<ForwardOrBackStateChangeEventArgs> OnForwardOrBack;

        /// <summary>
        /// Constructor for TopicPanel.
        /// </summary>
        public TopicPanel()
        {
            // Starting on a blank page creates the document before any topic is requested, so
            // Navigate always has a loaded browser to act on.
            mAxWebBrowser.Navigate("about:blank");
            this.BackColor = Color.FromArgb(255, 240, 240);
            ShowContextMenu = true;
            mAxWebBrowser.CommandStateChange += CommandStateChange;
            // Any caller of JSCallableFunctions.OnShowTopic drives this panel; the handler is
            // static-event bound and stays attached for the panel's lifetime.
            Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary.JSCallableFunctions.OnShowTopic += OnShowTopicEventHandler;
            
            string topicTitleInTitleBar = ConfigurationManager.AppSettings["DisplayTopicTitleInTitleBar"];
            // The setting is matched without regard to case, so "Yes" and "YES" also enable the
            // title; a missing key leaves it off.
            if (topicTitleInTitleBar != null && String.Compare(topicTitleInTitleBar, "yes", true) == 0)
            {
                mDisplayTopicTitleInTitleBar = true;
            }
        }


        /// <summary>
        /// Method to print the current topic.
        /// </summary>
        public void Print()
        {
            mAxWebBrowser.ExecWB(OLECMDID.OLECMDID_PRINT, OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER);
        }


        /// <summary>
        /// Method to redisplay the last topic.
        /// </summary>
        public void GoBack()
        {
            mAxWebBrowser.GoBack();
        }


        /// <summary>
        /// Method to redisplay thw next topic (if the user
        /// used the back button earlier)
        /// </summary>
        public void GoForward()
        {
            mAxWebBrowser.GoForward();
        }

        /// <summary>
        /// Only back and forward state changes are passed on; other commands are ignored.
        /// OnForwardOrBack is invoked without a null check, so a subscriber must be attached before
        /// the browser raises this event.
        /// </summary>
        private void CommandStateChange(object sender, AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEvent e)
        {
            //if button state was changed
            if (e.command == (int)CommandStateChangeConstants.CSC_NAVIGATEBACK || e.command == (int)CommandStateChangeConstants.CSC_NAVIGATEFORWARD)
            {
                OnForwardOrBack(this, new ForwardOrBackStateChangeEventArgs((CommandStateChangeConstants)e.command, e.enable));                
            }
        }

        
        /// <summary>
        /// Method to clear bookmarks and history
        /// </summary>
        public override void ClearHistory()
        {
            //disable Back and Forward in topic panel                        
            OnForwardOrBack(this, new ForwardOrBackStateChangeEventArgs(CommandStateChangeConstants.CSC_NAVIGATEBACK, false));
            // Both buttons are disabled before the history is cleared, so the host never shows a
            // stale enabled state.
            OnForwardOrBack(this, new ForwardOrBackStateChangeEventArgs(CommandStateChangeConstants.CSC_NAVIGATEFORWARD, false));

            base.ClearHistory();

            // The handler is attached again after the base clears history, so later back and
            // forward changes still reach the host.
            mAxWebBrowser.CommandStateChange += CommandStateChange;
        }


        private void OnShowTopicEventHandler(object sender, ShowTopicEventArgs e)
        {
            // A null URL means the item id had no topic, and the current page is left as it is.
            string url = DataAccessManager.UrlFromHelpItemId(e.helpItemID);

            if (url != null)
            {
                Navigate(url);
            }
        }
    }
}
