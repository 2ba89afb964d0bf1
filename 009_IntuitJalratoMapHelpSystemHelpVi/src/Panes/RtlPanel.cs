/*
 * A docked, browser-backed pane that opens on a blank page, hides its context menu, and reads the
 * help item ID from the first entry of its stored item list. A separate event-argument type
 * carries one URL string.
 */
using System;
using System.Windows.Forms;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities;
using System.Xml.Xsl;
using System.Web;
using System.Collections;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes
{
    [System.CLSCompliant(false)]
    public class RtlPanel : BrowserPanelBase
    {
        private bool mForceDisplayWhenListChanges;
        private RtlLineItemCollection mRtlItemList;
        /// <summary>
        /// Only the constructor that takes a type sets this, so the parameterless constructor
        /// leaves it at the enum's default value.
        /// </summary>
        private Intuit.Jalrato.Map.HelpSystem.HelpSearch.SearchType searchtype;

        public bool ForceDisplayWhenListChanges
        {
            get
            {
                return this.mForceDisplayWhenListChanges;
            }
            set
            {
                this.mForceDisplayWhenListChanges = value;
            }
        }

        internal string searchPhrase = string.Empty;
        internal string searchPhraseTroublShoot = string.Empty;
        internal string searchPhraseCommunity = string.Empty;


        public RtlPanel(Intuit.Jalrato.Map.HelpSystem.HelpSearch.SearchType type)
            : base()
        {
            // Loading about:blank gives the embedded browser an empty document as soon as the
            // panel is built.
            this.mAxWebBrowser.Navigate("about:blank");
            this.Dock = DockStyle.Fill;
            this.ShowContextMenu = false;
            this.Name = "RtlPanel";
            this.searchtype = type;
        }

        public RtlPanel()
            : base()
        {
            this.mAxWebBrowser.Navigate("about:blank");
            this.Dock = DockStyle.Fill;
            this.ShowContextMenu = false;
            this.Name = "RtlPanel";
        }

        /// <summary>
        /// Yields the first item's HelpItemId, or an empty string when the list is null, empty, or
        /// enumeration throws.
        /// </summary>
        public string GetFirstRTLHelpItemID()
        {
            try
            {// this function retrieves the help item ID from the first item in the RTL List.
                string helpItemId = string.Empty;
                if (null != this.mRtlItemList)
                {
                    IEnumerator enumRtlItems = this.mRtlItemList.GetEnumerator();
                    // On an empty list MoveNext returns false, so helpItemId stays empty.
                    if (enumRtlItems.MoveNext())
                    {
                        // A first element that is not an RtlLineItem makes this cast throw, and
                        // the catch below turns that into an empty string.
                        RtlLineItem item = (RtlLineItem)enumRtlItems.Current;
                        helpItemId = item.HelpItemId;
                    } 
                } 
                return helpItemId;
            }
            catch (System.Exception)
            {
                return string.Empty;
            } 
        } 
    }



    public class OpenArticleEventArgs : EventArgs
    {
        public string url;
        /// <summary>
        /// The URL is stored as given, with no check for null or empty.
        /// </summary>
        public OpenArticleEventArgs(string url)
        {
            this.url = url;
        }
    }
}
