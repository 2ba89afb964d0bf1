using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpInterfaces;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Controls;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer
{
    /// <summary>
    /// The help viewer that the program starts: it opens the help set, builds the frame of the
    /// requested style with its panels (Help and Live Community tabs; search, topic toolbar and topic
    /// on the Help tab), shows "Loading Help" until the frame is shown, and offers the program its
    /// calls: show a topic by help item id or HAP id, search, place the frame, close it.
    /// </summary>
    [CLSCompliant(false)]
    public class HelpViewer
    {
        /// <summary>Raised when the program opens another window, so the community tab can follow it.</summary>
        public static event EventHandler OnUpdateLiveCommunityPanel;

        private readonly JSCallableFunctions mScript = new JSCallableFunctions();
        private StartupProgressBarMessage mLoading;

        public HelpViewer(IHelpSystemClient client, string installPath, FrameStyle style, int x, int y)
        {
            mLoading = new StartupProgressBarMessage(x, y);
            string folder = installPath.TrimEnd('\\', '/') + "\\";
            DataAccessManager.Initialize(folder, null);
            BrowserPanelBase.FileUrlPath = "file://" + folder;

            Frame = style == FrameStyle.Docked ? new DockedViewerFrame() : style == FrameStyle.Mini ? (ViewerFrameBase)new MiniViewerFrame() : new FloatingViewerFrame();
            Frame.HelpSystemClient = client;
            Frame.MinWidth = 300;

            TopicPanel = new TopicPanel { Dock = DockStyle.Fill };
            ToolBar = new TopicPanelToolBar { Dock = DockStyle.Top, RelatedPanel = TopicPanel };
            TopicPanel.OnForwardOrBack += ToolBar.forwardOrBackStateChange;
            // The toolbar fills its panel: at the toolbar's own height it does not lay itself out again.
            foreach (Control panel in ToolBar.Controls)
                foreach (Control bar in panel.Controls)
                    if (bar is System.Windows.Forms.ToolBar)
                        ToolBar.Height = ((System.Windows.Forms.ToolBar)bar).ButtonSize.Height + 2;
            var topicSide = new CustomPanelBase();
            topicSide.Controls.Add(TopicPanel);
            topicSide.Controls.Add(ToolBar);

            if (style == FrameStyle.Mini)
            {
                Frame.Controls.Add(topicSide);
            }
            else
            {
                SearchPanel = new SearchPanel { Dock = DockStyle.Left, Width = 320 };
                var helpPanel = new CustomPanelBase();
                helpPanel.Controls.Add(topicSide);
                helpPanel.Controls.Add(new Splitter { Dock = DockStyle.Left });
                helpPanel.Controls.Add(SearchPanel);

                CommunityPanel = new CommunityPanel { OfflineHTMLPage = BrowserPanelBase.FileUrlPath + "HelpResources\\communityoffline.html", Visible = false };
                Tabs = new TabbedSelectionControl();
                TabPanel = new TabControlPanel { CommunityPanel = CommunityPanel, HelpPanel = helpPanel, TabSelectionControl = Tabs };
                Tabs.AddItem(new TabbedSelectionItem(null, null, TabControlPanel.ID_HELP_PANEL, "Help"));
                Tabs.AddItem(new TabbedSelectionItem(null, null, TabControlPanel.ID_LIVECOMMUNITY_PANEL, "Live Community"));
                Tabs.SelectionChanged += TabPanel.OnTabbedSelectionChanged;
                TabPanel.Controls.Add(helpPanel);
                TabPanel.Controls.Add(CommunityPanel);
                TabPanel.Controls.Add(Tabs);
                Frame.Controls.Add(TabPanel);

                TabControlPanel.OnSetFocusToSearchPanelInputField += (s, e) => SearchPanel.SetFocusToInputField();
                CtrlTabMessageFilter.OnCtrlTabPressed += (s, e) => { if (Frame.ContainsFocus) Tabs.SelectNext(true); };
                Application.AddMessageFilter(new CtrlTabMessageFilter());
                Application.AddMessageFilter(new CustomMessageFilter());

                string community = ValueRetriever.GetInstance().GetStringValue("LiveCommunityURL");
                CommunityPanel.Navigate(community.Length > 0 ? community : CommunityPanel.OfflineHTMLPage);
                Tabs.Select(TabControlPanel.ID_HELP_PANEL, false);
            }
        }

        public ViewerFrameBase Frame { get; }

        public TopicPanel TopicPanel { get; }

        public TopicPanelToolBar ToolBar { get; }

        public SearchPanel SearchPanel { get; }

        public CommunityPanel CommunityPanel { get; }

        public TabControlPanel TabPanel { get; }

        public TabbedSelectionControl Tabs { get; }

        public static void DebugWriteLine(string message)
        {
            HelpLog.LogInfo(message);
        }

        /// <summary>Shows the frame at the given place, owned by the program's window (not scaled to the font, which would widen it).</summary>
        public void Show(IntPtr owner, int left, int top, int width, int height)
        {
            Frame.StayHidden = false;
            Frame.StartPosition = FormStartPosition.Manual;
            Frame.AutoScale = false;
            Frame.Bounds = new Rectangle(left, top, width, height);
            Frame.Show();
            Frame.ClientsTopWindow = owner;
            Frame.InitializationNeeded = false;
            if (mLoading != null)
                mLoading.CanDestroy = true;
            mLoading = null;
        }

        public void ShowTopicByHelpItemId(string helpItemId)
        {
            mScript.ShowTopic(helpItemId);
        }

        /// <summary>Shows the topic of the program's window with the HAP id; false when it has none.</summary>
        public bool ShowTopicByHapId(string hapId)
        {
            if (CommunityPanel != null)
            {
                CommunityPanel.HapID = hapId;
                OnUpdateLiveCommunityPanel?.Invoke(this, EventArgs.Empty);
            }
            string helpItemId = DataAccessManager.HelpItemIdFromHapId(hapId);
            if (helpItemId == null)
                return false;
            ShowTopicByHelpItemId(helpItemId);
            return true;
        }

        public void Search(string text)
        {
            mScript.SearchTopics(text);
        }

        public void Close()
        {
            Frame.Close();
        }
    }
}
