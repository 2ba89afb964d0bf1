/*
 * Shows help topic content in a fixed-size tool window that exists as a single instance, owned by
 * a caller-supplied window handle and placed to the left of that window. GetInstance builds the
 * form and hooks it to the help model's result event and to the script-callable federated-URL
 * event. The constructor stacks a toolbar, the shared topic panel and a feedback panel.
 * FetchResult records the requested topic in the track fields and sends open and close tracking
 * events. It then either navigates straight away or asks the view model to fetch the content; the
 * result arrives in OnGetHelpItemResults and is shown as a temp file or an error page. Closing the
 * form unhooks those handlers and clears the static instances, so the next GetInstance call builds
 * a fresh window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.ComponentModel;
using System.Drawing;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.JSCallableLibrary;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.ViewModel;
using Intuit.Jalrato.Map.HelpSystem.HelpFileSystem;
using Intuit.Jalrato.Map.HelpSystem.HelpInterfaces;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Data;

/**************************************************
*                                                 *
*    TopicDetailsViewer - Manages the Container   *
*                      Window for the Topic Pane  *
*                                                 *
**************************************************/

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    [System.CLSCompliant(false)]
    public class TopicDetailsViewer : Form
    {
        /// <summary>
        /// Shared across instances. TopicPanelInstance creates it and wires it to the
        /// script-callable show-topic events, and the close handler sets it back to null.
        /// </summary>
        private static TopicPanel _TopicPanel;

        /// <summary>
        /// Created on first use by TopicPanelToolBarInstance and cleared on close together with the
        /// panel.
        /// </summary>
        private static Controls.TopicPanelToolBar mTopicPanelToolBarInstance = null;
        /// <summary>
        /// Null until FetchResult runs. FetchResult takes a non-null value to mean a previous topic
        /// is open and must get a closed tracking event first.
        /// </summary>
        private string topicContentURL;
        /// <summary>
        /// Position of the topic last passed to FetchResult, quoted into the open and closed
        /// tracking events.
        /// </summary>
        private string strURLCurrentPosition;

        /// <summary>
        /// These four fields hold the arguments of the latest FetchResult call, with the search
        /// type already mapped. Back, forward and embedded-link navigation use them to reset the
        /// feedback panel to the same context.
        /// </summary>
        private string trackUrlPosition;
        private string trackHelpItemID;
        private SearchType trackSearchType;
        private string trackUri;

        /// <summary>
        /// Belongs to this form, unlike the panel and toolbar, and is built lazily by
        /// BottomEndPanelInstance.
        /// </summary>
        private Controls.BottomEndPanel mBottomEndPanel;
        
        /// <summary>
        /// Return value of the latest FetchHelpItemResult call. It starts true, and SUPPORTED
        /// topics leave it unchanged because they never call the model.
        /// </summary>
        private bool isItemSearchStatus = true;
        
        /// <summary>
        /// The one open viewer; null between a close and the next GetInstance call.
        /// </summary>
        private static TopicDetailsViewer _topicDetailsViewer;
        
        // handle the topic details form closed
        private void OnTopicDetailsFormClosed(object sender, EventArgs e)
        {
            // The handlers removed below are exactly those added in GetInstance and in the
            // TopicPanelInstance getter, so the closed form stops receiving model and script
            // events.
            _topicDetailsViewer.RemoveSkin();
            
            // Logs a closed event for the last position; strURLCurrentPosition is null if no topic
            // was ever fetched.
            UtilRoutines.DoTracking("IHTopicContentClosedEvent", "URLPosition=" + "\"" + strURLCurrentPosition + "\"");
            topicContentURL = null;
            JSCallableFunctions.OnShowTopic -= _TopicPanel.ShowTopicEventHandler;
            JSCallableFunctions.OnShowFederatedTopicURL -= _TopicPanel.ShowTopicEventHandlerURL;
            IntegratedHelpViewModel.Instance.IntegratedHelpModel.OnGetHelpItemResults -= OnGetHelpItemResults;
            JSCallableFunctions.OnShowFederatedTopicURL -= OnEmbeddedLinkTopicRefreshEventHandler;
            // Clearing the statics makes the next TopicPanelInstance, TopicPanelToolBarInstance
            // and GetInstance calls build new objects instead of reusing the closed form's
            // controls.
            _TopicPanel = null;
            mTopicPanelToolBarInstance = null;
            _topicDetailsViewer = null;
        }

        /// <summary>
        /// Returns an instance of TopicPanel.
        /// </summary>
        public static TopicPanel TopicPanelInstance
        {
            get
            {
                // Subscriptions are added only when the panel is created, so repeated reads never
                // attach the handlers twice.
                if (_TopicPanel == null)
                {
                    _TopicPanel = new TopicPanel();
                    JSCallableFunctions.OnShowTopic += _TopicPanel.ShowTopicEventHandler;
                    JSCallableFunctions.OnShowFederatedTopicURL += _TopicPanel.ShowTopicEventHandlerURL;
                }

                return _TopicPanel;
            }
        }

        private static TopicPanelToolBar TopicPanelToolBarInstance
        {

            get
            {
                if (mTopicPanelToolBarInstance == null)
                {
                    mTopicPanelToolBarInstance = new TopicPanelToolBar();
                }
                return mTopicPanelToolBarInstance;
            }
        }

        private BottomEndPanel BottomEndPanelInstance
        {
            get
            {
                if (mBottomEndPanel == null)
                {
                    mBottomEndPanel = new BottomEndPanel();
                }
                return mBottomEndPanel;
            }
        }

        /// <summary>
        /// Equal minimum and maximum sizes pin the width to kTopicviewDefWidth and the height to
        /// 530. The field initializer sets the width to 320 before the constructor body calls this
        /// method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(320, 530);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackColor = CommonConstants.TOPICDETAILS_VIEWER_BACK_COLOR;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = this.MinimizeBox = false;
            this.MaximumSize = new System.Drawing.Size(kTopicviewDefWidth, 530);
            this.MinimumSize = new System.Drawing.Size(kTopicviewDefWidth, 530);
            this.Name = "TopicDetailsViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Help Article";
            this.TopMost = false;
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the single instance of TopicDetailsViewer, creating it when needed.
        /// </summary>
        /// <param name="ParentHandlePtr">Handle of the owner window.</param>
        public static TopicDetailsViewer GetInstance(IntPtr ParentHandlePtr)
        {
            // Only the first call uses ParentHandlePtr; later calls return the existing window
            // whatever handle they pass.
            if (_topicDetailsViewer == null)
            {
                _topicDetailsViewer = new TopicDetailsViewer(ParentHandlePtr);
                _topicDetailsViewer.FormClosed += _topicDetailsViewer.OnTopicDetailsFormClosed;
                IntegratedHelpViewModel.Instance.IntegratedHelpModel.OnGetHelpItemResults += _topicDetailsViewer.OnGetHelpItemResults;
                // TopicPanelInstance also handles this event, so an embedded link both navigates
                // the panel and resets the feedback panel.
                JSCallableFunctions.OnShowFederatedTopicURL += _topicDetailsViewer.OnEmbeddedLinkTopicRefreshEventHandler;
            }
            return _topicDetailsViewer;
        }

        /// <summary>
        /// Closes the topic viewer if it is open.
        /// </summary>
        public static void CloseTopicViewer()
        {
            if (_topicDetailsViewer != null)
            {
                // Close raises FormClosed, and its handler clears _topicDetailsViewer.
                _topicDetailsViewer.Close();
            }
        }

        int kTopicviewDefWidth = 320;
        /// <summary>
        /// Initializes a new instance of TopicDetailsViewer.
        /// </summary>
        /// <param name="vfbPtr">Handle of the owner window.</param>
        private TopicDetailsViewer(IntPtr vfbPtr)
        {
            // The skin is attached before InitializeComponent sets the form's own properties.
            SkinLoader.AddSkinToForm(this);
            InitializeComponent();

            Win32.Win32Rect mWindowRect;
            mWindowRect.left = mWindowRect.right = mWindowRect.top = mWindowRect.bottom = 0;
            int iX, iY;

            // With a live parent handle the form is tied to that window and placed beside it;
            // otherwise the form is centred on screen.
            if (vfbPtr != IntPtr.Zero && Win32.IsWindow(vfbPtr))
            {
                // Writes the parent handle into the window's -8 slot, in line with the parameter's
                // description as the owner window.
                Win32.SetWindowLong(this.Handle, -8, (int)vfbPtr);

                Win32.SetWindowPos(new IntPtr(this.Handle.ToInt32()), vfbPtr, 0, 0, 0, 0, 39u);

                // Get the VFB Window's Location
                Win32.GetWindowRect(vfbPtr, out mWindowRect);

                // Set the X co-ordinate
                iX = mWindowRect.left - this.Width - 20;
                // Puts the form 20 pixels left of the parent. A parent at left 500 with this
                // 320-wide form gives 500 - 320 - 20 = 160; a parent at left 100 gives -240, which
                // is clamped to 0 here.
                if (iX < 0)
                {
                    iX = 0;
                }

                // Set the Y co-ordinate
                iY = mWindowRect.top;
                // The top edge lines up with the parent's top and is clamped to 0 in the same way.
                if (iY <0)
                {
                    iY = 0;
                }

                // Manual start position is required, or the Location set next would be ignored
                // when the form is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(iX, iY);
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            // These locals shadow the static properties. Reading the properties recreates the
            // shared panel and toolbar if a previous close cleared them.
            TopicPanel TopicPanelInstance = TopicDetailsViewer.TopicPanelInstance;
            TopicPanelToolBar TopicPanelToolBarInstance = TopicDetailsViewer.TopicPanelToolBarInstance;

            // Lets the toolbar update its back and forward buttons whenever the panel's navigation
            // state changes.
            TopicPanelInstance.OnForwardOrBack += TopicPanelToolBarInstance.forwardOrBackStateChange;

            TopicPanelToolBarInstance.ToolBarInstance.ButtonClick += new ToolBarButtonClickEventHandler(toolBar_ButtonClick);

            TopicPanelToolBarInstance.SuspendLayout();
            TopicPanelToolBarInstance.Dock = DockStyle.Top;
            TopicPanelToolBarInstance.ClientSize = new System.Drawing.Size(kTopicviewDefWidth, 25);
            TopicPanelToolBarInstance.Height = 25;
            TopicPanelToolBarInstance.Location = new Point(0, 0);
            TopicPanelToolBarInstance.TabIndex = 0;
            TopicPanelToolBarInstance.TabStop = false;
            TopicPanelToolBarInstance.ResumeLayout();
            TopicPanelToolBarInstance.Visible = true;

            TopicPanelInstance.SuspendLayout();
            TopicPanelInstance.Dock = DockStyle.Bottom;
            TopicPanelInstance.Location = new System.Drawing.Point(0, 30);
            // 370 + 34 gives a client height of 404, at a width 10 pixels narrower than the form.
            TopicPanelInstance.ClientSize = new System.Drawing.Size(kTopicviewDefWidth - 10, 370 + 34); // 404
            TopicPanelInstance.Name = "topicPanel";
            TopicPanelInstance.TabIndex = 0;
            TopicPanelInstance.TabStop = false;
            TopicPanelInstance.ResumeLayout();
            TopicPanelInstance.Visible = true;

            BottomEndPanelInstance.SuspendLayout();
            BottomEndPanelInstance.Dock = DockStyle.Bottom;
            BottomEndPanelInstance.Location = new System.Drawing.Point(0, 430);
            BottomEndPanelInstance.ClientSize = new System.Drawing.Size(kTopicviewDefWidth, 70);
            BottomEndPanelInstance.Name = "bottomEndPanel";
            BottomEndPanelInstance.TabIndex = 0;
            BottomEndPanelInstance.TabStop = false;
            BottomEndPanelInstance.ResumeLayout();
            BottomEndPanelInstance.Visible = true;

            // Docked controls are laid out from the last added to the first. The feedback panel
            // therefore takes the bottom edge first, and the topic panel docks directly above it.
            Controls.Add(TopicPanelToolBarInstance);
            Controls.Add(TopicPanelInstance);
            // The field is non-null here because reading BottomEndPanelInstance above created it.
            Controls.Add(mBottomEndPanel);

            // This shows the form from inside the constructor, so GetInstance returns a window
            // that is already on screen.
            this.Visible = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs on every visibility change, hiding as well as showing. It reapplies the window
            // skin and skins the feedback box before the base handler raises VisibleChanged.
            SkinLoader.ApplySkinToWindow(this);
            BottomEndPanelInstance.SkinFeedbackBox();
            base.OnVisibleChanged(e);
        }

        public void RemoveSkin()
        {
            // Undoes both the window skin applied in OnVisibleChanged and the form skin added in
            // the constructor; the close handler calls this.
            SkinLoader.RemoveSkinFromWindow(this);
            SkinLoader.RemoveSkinFromForm(this);
        }

        /// <summary>
        /// Refreshs topic based upon link type.
        /// </summary>
        void OnEmbeddedLinkTopicRefreshEventHandler(Object sender, ShowTopicEventArgs e)
        {
            // Extracts the text between "rtldisplay" and ".html". For "x/rtldisplayABC.html",
            // "rtldisplay" starts at 2, adding its 10 characters gives 12, and ".html" starts at
            // 15, so the substring of length 3 is "ABC".
            string sHelpItemId = e.helpItemID;
            string sStrippedHelpItemID = string.Empty;

            if (!string.IsNullOrEmpty(sHelpItemId))
            {
                int beginIndex = -1;
                int endIndex = -1;
                beginIndex = sHelpItemId.IndexOf("rtldisplay");
                endIndex = sHelpItemId.IndexOf(".html");

                if (beginIndex != -1 && endIndex != -1)
                {
                    beginIndex = beginIndex + 10;
                    sStrippedHelpItemID = sHelpItemId.Substring(beginIndex, (endIndex - beginIndex));
                }
            }

            // If the id is null or empty, or either marker is missing, the feedback panel is reset
            // with an empty help item id. The other values come from the last FetchResult call.
            BottomEndPanelInstance.Reset(trackUri, trackSearchType, trackUrlPosition, sStrippedHelpItemID);
        }

        /// <summary>
        /// Event handler for toolbar button clicks.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Evaluate the Button property to determine which button was clicked.
            switch (TopicPanelToolBarInstance.ToolBarInstance.Buttons.IndexOf(e.Button))
            {
                // Buttons are matched by their index in the toolbar: 0 goes back, 1 goes forward,
                // 2 prints, and any other index does nothing.
                case 0:
                    TopicPanelInstance.GoBack();
                    // Back and forward reset the feedback panel with the tracked context of the
                    // last FetchResult call, not with the page reached by navigation.
                    BottomEndPanelInstance.Reset(trackUri, trackSearchType, trackUrlPosition, trackHelpItemID);
                    break;
                case 1:
                    TopicPanelInstance.GoForward();
                    BottomEndPanelInstance.Reset(trackUri, trackSearchType, trackUrlPosition, trackHelpItemID);
                    break;
                case 2:
                    TopicPanelInstance.Print();
                    break;
            }
        }

        /// <summary>
        /// Invokes fetch method in model.
        /// </summary>
        /// <param name="TopicURL"></param>
        /// <param name="helpType"></param>
        /// <param name="urlPosition"></param>
        public void FetchResult(string TopicURL, HelpType helpType, string urlPosition, string helpItemId)
        {
            // The feedback panel is reset with the new arguments before the track fields are
            // overwritten. The closed event below still reports the previous position, because
            // strURLCurrentPosition is updated only afterwards.
            SearchType type = UtilRoutines.GetSearchType(helpType);

            BottomEndPanelInstance.Reset(TopicURL, type, urlPosition, helpItemId);

            trackUrlPosition = urlPosition;
            trackSearchType = type;
            trackUri = TopicURL;
            trackHelpItemID = helpItemId;
            if (topicContentURL != null)
            {
                UtilRoutines.DoTracking("IHTopicContentClosedEvent", "URLPosition=" + "\"" + strURLCurrentPosition + "\"");
            }

            strURLCurrentPosition = urlPosition;
            topicContentURL = TopicURL;

            UtilRoutines.DoTracking("IHTopicContentOpenEvent", "URLPosition=" + "\"" + strURLCurrentPosition + "\"" + " " + "URL=" + "\"" + topicContentURL + "\"");

            IntegratedHelpViewModel searchEngine = IntegratedHelpViewModel.Instance;

            // SUPPORTED topics navigate directly, and the three types below go through the view
            // model, whose result arrives in OnGetHelpItemResults. Any other HelpType value gets
            // tracking and the feedback reset but no navigation.
            if (helpType == HelpType.SUPPORTED)
            {
                TopicPanel topicInstance = TopicPanelInstance;
                topicInstance.Navigate(TopicURL);
            }
            else if (helpType == HelpType.FEDERATED)
            {
                isItemSearchStatus = searchEngine.FetchHelpItemResult(TopicURL, SearchType.TOPIC, urlPosition);
            }
            else if (helpType == HelpType.TROUBLESHOOT)
            {
                isItemSearchStatus = searchEngine.FetchHelpItemResult(TopicURL, SearchType.TROUBLESHOOT, urlPosition);
            }
            else if (helpType == HelpType.COMMUNITY)
            {
                // The ".json" suffix applies only to the fetch request; trackUri and
                // topicContentURL keep the URL without it.
                TopicURL = TopicURL + ".json"; 
                isItemSearchStatus = searchEngine.FetchHelpItemResult(TopicURL, SearchType.COMMUNITY, urlPosition);
            }

            searchEngine = null;

            // Restores a minimized window so the new topic can be seen.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
        }

        private void OnGetHelpItemResults(object sender, GetHelpItemResultEventArgs e)
        {
            // When the fetch call returned false, the reported status is ignored and the else
            // branch below shows the no-internet page for community and troubleshoot results.
            if (isItemSearchStatus)
            {
                if (e.status.Equals(Status.SUCCESS))
                {
                    if (e.type.Equals(SearchType.TOPIC))
                    {
                        // For a topic, the URL uses the help protocol and points into qb_temp.zip
                        // in the temp folder, at page rtldisplay plus the position. The query
                        // passes the HTML-encoded exe path and the image, style and script package
                        // names.
                        String str = HelpSystemURL.GetProtocolName() + ":" + System.IO.Path.GetTempPath() + "\\qb_temp.zip::rtldisplay" + e.urlPosition + ".html";
                        str = str + "?qbexepath=" + HttpUtility.HtmlEncode(GetQBExePath()) + @"/Components/Help \Content\&img_pkg=hlpimg.zip&css_pkg=hlpcss.zip&js_pkg=hlpjs.zip";
                        TopicPanelInstance.Navigate(str);
                    }
                    else if (e.type.Equals(SearchType.COMMUNITY))
                    {
                        // Community and troubleshoot results are read from HTML files in the temp
                        // folder, named by prefix plus position, for example "display" + position
                        // + ".html" for troubleshoot.
                        TopicPanelInstance.Navigate(System.IO.Path.GetTempPath() + @"Communitydisplay" + e.urlPosition + ".html");
                    }
                    else if (e.type.Equals(SearchType.TROUBLESHOOT))
                    {
                        TopicPanelInstance.Navigate(System.IO.Path.GetTempPath() + "display" + e.urlPosition + ".html");
                    }
                }
                else if (e.status.Equals(Status.INTERNET_UNAVAILABLE))
                {
                    // Any unavailable status disables the feedback panel, but only community and
                    // troubleshoot results navigate to an error page. A topic result leaves the
                    // current page in place.
                    BottomEndPanelInstance.Enabled = false;
                    if (e.type.Equals(SearchType.COMMUNITY))
                    {
                        TopicPanelInstance.Navigate(GetQBExePath() + @"HelpResources\NoInternetErrorPage.html");
                    }

                    else if (e.type.Equals(SearchType.TROUBLESHOOT))
                    {
                        TopicPanelInstance.Navigate(GetQBExePath() + @"HelpResources\NoInternetErrorPage.html");
                    }
                }
                else if (e.status.Equals(Status.NO_RESULT))
                {
                    // Same pattern for an empty result, with a separate error page for each type.
                    BottomEndPanelInstance.Enabled = false;
                    if (e.type.Equals(SearchType.COMMUNITY))
                    {
                        TopicPanelInstance.Navigate(GetQBExePath() + @"HelpResources\LiveCommunityContentErrorPage.html");
                    }

                    else if (e.type.Equals(SearchType.TROUBLESHOOT))
                    {
                        TopicPanelInstance.Navigate(GetQBExePath() + @"HelpResources\TroubleShootContentErrorPage.html");
                    }
                }
            }
            else
            {
                BottomEndPanelInstance.Enabled = false;
                if (e.type.Equals(SearchType.COMMUNITY))
                {
                    TopicPanelInstance.Navigate(GetQBExePath() + @"HelpResources\NoInternetErrorPage.html");
                }
                else if (e.type.Equals(SearchType.TROUBLESHOOT))
                {
                    TopicPanelInstance.Navigate(GetQBExePath() + @"HelpResources\NoInternetErrorPage.html");
                }
            }
        }

        // Windows WM_WINDOWPOSCHANGING Message, used in below code
        protected override void WndProc(ref Message m)
        {
            // As the comment above notes, 0x0046 is WM_WINDOWPOSCHANGING; its LParam points to the
            // WINDOWPOS the system is about to apply.
            if (m.Msg == 0x0046)
            {
                Win32.WINDOWPOS mWindowPOS = new Win32.WINDOWPOS();
                mWindowPOS = (Win32.WINDOWPOS)Marshal.PtrToStructure(m.LParam, typeof(Win32.WINDOWPOS));

                // If bit 128 is set in the pending flags, it is cleared and the structure is
                // written back to the same memory before base.WndProc handles the message. The
                // position change then goes ahead without that flag.
                uint testFlag = 128u;
                if ((mWindowPOS.flags & testFlag) == testFlag)
                {
                    mWindowPOS.flags = mWindowPOS.flags & (~testFlag);
                    Marshal.StructureToPtr(mWindowPOS, m.LParam, true);
                }
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Returns the absolute path to bin folder in installation directory.
        /// </summary>
        private string GetQBExePath()
        {
            return BrowserPanelBase.FileUrlPath.Replace("file://", "");
        }
    }
}
