using System;
using System.Windows.Forms;
using MSHTMLHost;
using Intuit.Jalrato.Map.HelpSystem.HelpFileSystem;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Dialogs;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// A panel that shows pages in the browser control. It is the browser's doc host: pages reach
    /// the help system's script functions as window.external, the context menu shows only where the
    /// panel allows it, and a page that opens a window gets a popup browser window.
    /// </summary>
    [System.CLSCompliant(false)]
    public class BrowserPanelBase : CustomPanelBase, IDocHostUIHandler
    {
        protected AxSHDocVw.AxWebBrowser mAxWebBrowser;
        protected bool mDisplayTopicTitleInTitleBar;
        private object mExternal;

        /// <summary>file:// address of the folder that holds HelpResources, ending with a separator.</summary>
        public static string FileUrlPath = "file://";

        static BrowserPanelBase()
        {
            HelpProtocol.Register();
        }

        public BrowserPanelBase()
        {
            CreateBrowser();
        }

        public bool ShowContextMenu { get; set; }

        public void Navigate(string url)
        {
            mAxWebBrowser.Navigate(url);
        }

        /// <summary>Starts again with an empty history: a new browser replaces the old one.</summary>
        public virtual void ClearHistory()
        {
            AxSHDocVw.AxWebBrowser old = mAxWebBrowser;
            CreateBrowser();
            Controls.Remove(old);
            old.Dispose();
        }

        /// <summary>The object that page script reaches as window.external.</summary>
        protected virtual object CreateExternal()
        {
            return new JSCallableFunctions();
        }

        object IDocHostUIHandler.GetExternal()
        {
            return mExternal ?? (mExternal = CreateExternal());
        }

        bool IDocHostUIHandler.ShowContextMenu()
        {
            return ShowContextMenu;
        }

        private void CreateBrowser()
        {
            mAxWebBrowser = new AxSHDocVw.AxWebBrowser { Dock = DockStyle.Fill, DocHostUIHandler = this };
            mAxWebBrowser.DocumentComplete += (s, e) =>
            {
                Form form = FindForm();
                string title = ((mshtml.IHTMLDocument2)mAxWebBrowser.Document).title;
                if (mDisplayTopicTitleInTitleBar && form != null && title.Length > 0)
                    form.Text = title;
            };
            mAxWebBrowser.NewWindow2 += (s, e) =>
            {
                var popup = new PopupBrowserWnd(((mshtml.IHTMLDocument2)mAxWebBrowser.Document).title);
                popup.ReigsterAsBrowser();
                e.ppDisp = popup.GetApplication();
                popup.Show();
            };
            Controls.Add(mAxWebBrowser);
        }
    }
}
