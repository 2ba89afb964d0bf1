using System;
using System.Reflection;
using System.Windows.Forms;
using AxSHDocVw;
using mshtml;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// Browser pane that falls back to OfflineHTMLPage when loads fail and passes the current hap
    /// id to page script.
    /// </summary>
    [System.CLSCompliant(false)]
    public class CommunityPanel : BrowserPanelBase
    {
        #region Private Members
        private string mOfflineHtmlPage;
        private String mLastHapId;
        private String mCurrentHapId;
        private int navigateErrorCounter;
        /// <summary>
        /// At most five navigate errors in a row are acted on. After that, errors are ignored until
        /// a completed load resets the count.
        /// </summary>
        private readonly int NAVIGATE_ERROR_MAX = 5;
        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public CommunityPanel()
        {
            mAxWebBrowser.Navigate("about:blank");

            // Setup the callback for when the page finishes loading.
            mAxWebBrowser.DocumentComplete +=
                new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(
                            DocumentCompleteEventHandler);
            mAxWebBrowser.NavigateError +=
                new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(
                            NavigateErrorEventHandler);
            BackColor = System.Drawing.Color.White;
            ShowContextMenu = false;
            this.Dock = DockStyle.Fill;
            this.Name = "CommunityPanel";
        }

        #endregion

        /// <summary>
        /// This function executes a java script function
        /// </summary>
        public void ExecuteJavaScriptFunction(string functionName, object[] parameters)
        {
            try
            {
                IHTMLDocument2 iHTMLDoc = (IHTMLDocument2)this.mAxWebBrowser.Document;

                if (iHTMLDoc != null)
                {
                    // Calls the page function by late binding on the document's script object. Any
                    // failure, including a missing function or a page without script, switches to
                    // the offline page.
                    iHTMLDoc.Script.GetType().InvokeMember(functionName,
                    BindingFlags.InvokeMethod,
                    null,
                    iHTMLDoc.Script,
                    parameters);
                }
            }
            catch (Exception)
            {
                // Eat the exception and navigate to offline help page
                NavigateToOffline();
            }
        }




        /// <summary>
        /// This function gets called for all document loads (this is the 
        /// place to do initializations).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentCompleteEventHandler(
                    object sender,
                    AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            IHTMLDocument2 iHTMLDoc = (IHTMLDocument2)this.mAxWebBrowser.Document;

            if (iHTMLDoc != null)
            {
                string docUrl = iHTMLDoc.location.href;
                
                // For resources that are not found navigate to offline and return
                if (docUrl.StartsWith("res://"))
                {
                    NavigateToOffline();
                }
            }
            // Reset error counter
            this.navigateErrorCounter = 0;
        }


        /// <summary>
        /// This function gets called error conditions occur while loading a document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigateErrorEventHandler(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
        {
            if (this.navigateErrorCounter < this.NAVIGATE_ERROR_MAX)
            {
                // The failing URL is compared with OfflineHTMLPage by exact string equality.
                if(e.uRL.ToString() == this.mOfflineHtmlPage)

                    // If were were unable even to load the offline page, then navigate to
                    // blank page to avoid indefinite loop.
                    Navigate("about:blank");
                else
                    // There was a problem loading the page. Let's use the offline page
                    NavigateToOffline();
            
                // Counted for both branches, so an offline page that keeps failing still uses up
                // the five tries.
                this.navigateErrorCounter++;
            }
        }

        /// <summary>
        /// Navigate to the offline page
        /// </summary>
        private void NavigateToOffline()
        {
            Navigate(this.mOfflineHtmlPage);
        }

        /// <summary>
        /// Execute the JS function to pass the mCurrentHap ID.
        /// </summary>
        public void ExecuteJSFunctionToPassHapID()
        {
            // If the the window title and the type of window is known, execute the QBWindowOpenedOrSwitched javascript function to pass the help id.
            if (!String.IsNullOrEmpty(this.mCurrentHapId) && this.mLastHapId != this.mCurrentHapId)
            {
                    // Script is called only for a non-empty id that differs from the last one
                    // seen. Example: ids A, A, "", A give calls on the first and last A only.
                    ExecuteJavaScriptFunction("QBWindowOpenedOrSwitched", new object[] { this.mCurrentHapId });
            }
            // Updated even when nothing was sent, so an empty id is recorded and the next
            // non-empty id counts as a change.
            this.mLastHapId = this.mCurrentHapId;
        }

        /// <summary>
        /// Gets / Sets the offline html page path for the search engine
        /// </summary>
        public string OfflineHTMLPage
        {
            get
            {
                return mOfflineHtmlPage;
            }
            set
            {
                mOfflineHtmlPage = value;
            }
        }

        /// <summary>
        /// Gets / Sets the help topic id.
        /// </summary>
        public string HapID
        {
            get
            {
                return mCurrentHapId;
            }
            set
            {
                // Setting the id does not notify the page; ExecuteJSFunctionToPassHapID does that.
                mCurrentHapId = value;
            }
        }
    }
}
