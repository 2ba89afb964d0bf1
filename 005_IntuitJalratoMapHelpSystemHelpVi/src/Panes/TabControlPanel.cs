using System;
using System.Windows.Forms;
using System.Drawing;

using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// Derived class for tab wise panels
    /// </summary>
    [System.CLSCompliant(false)]
    public class TabControlPanel : CustomPanelBase
    {
        public const int ID_LIVECOMMUNITY_PANEL = 0;
        public const int ID_HELP_PANEL = 1;

        public const string TEXT_LIVECOMMUNITY_PANEL = "livecommunity";
        public const string TEXT_HELP_PANEL = "help";


        /// <summary>
        /// eventhandler to switch focus to Search panel
        /// </summary>
        public static EventHandler<EventArgs> OnSetFocusToSearchPanelInputField;

        /// <summary>
        /// Community panel to be displayed when the community tab is clicked
        /// </summary>
        private CommunityPanel mCommunityPanel;

        /// <summary>
        /// Help panel to be displayed when the Help tab is clicked
        /// </summary>
        private CustomPanelBase mHelpPanel;

        /// <summary>
        /// Tabs
        /// </summary>
        private Controls.TabbedSelectionControl mTabSelectionControl;

        #region constructor

        /// <summary>
        /// CommunityPanel, HelpPanel and TabSelectionControl are set through properties after
        /// construction; both panels must be assigned before any tab selection is handled.
        /// </summary>
        public TabControlPanel()
        {
            this.BackColor = Color.White;
            this.Name = "TabControlPanel";

            // register event for when the tab panel is initiated from the calling application
            HelpViewer.OnUpdateLiveCommunityPanel += OnUpdateLiveCommunityPanel;
        }  // end of TabControlPanel()
        # endregion constructor       

        #region Event Implementations

        /// <summary>
        /// Event performed when the tab during the tab selection change
        /// </summary>
        /// <param name="sender">Object that raised the selection change</param>
        /// <param name="e">Event Arguments</param>
        internal void OnTabbedSelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
        {
            ValueRetriever valueRetriever = ValueRetriever.GetInstance();

            // Ids other than the two ID_ constants change neither panel's visibility.
            switch (e.id)
            {
                case ID_LIVECOMMUNITY_PANEL:
                    
                    mCommunityPanel.Visible = true;
                    mHelpPanel.Visible = false;

                    // The HAP ID is passed on every switch to the community tab, including
                    // switches the code makes itself; only user-initiated switches are tracked and
                    // take focus.
                    mCommunityPanel.ExecuteJSFunctionToPassHapID();

                    if (e.mInitiatedByUser)
                    {
                        // track this event
                        valueRetriever.UpdateStringValue("LaunchLiveCommunityFrom", "tabselection");

                        // focus on community panel
                        mCommunityPanel.Focus();
                    }

                    break;

                case ID_HELP_PANEL:
                    
                    mHelpPanel.Visible = true;
                    mCommunityPanel.Visible = false;

                    if (e.mInitiatedByUser)
                    {
                        mHelpPanel.Focus();
                    }

                    // Raised on every switch to the help tab, whoever initiated it; with no
                    // subscriber nothing happens.
                    if (OnSetFocusToSearchPanelInputField != null)
                    {
                        OnSetFocusToSearchPanelInputField(this, new EventArgs());
                    }

                    break;
            }        
        }  // end of OnTabbedSelectionChanged();

        
        /// <summary>
        /// Event that gets triggered when the livecommunity panel is loaded initially
        /// This is used when the HAP gets loaded in the main new window after the tab
        /// panel gets loaded, use this to update the HAP in the livecommunity panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void OnUpdateLiveCommunityPanel(object sender, EventArgs e)
        {
            // continue triggering updates to the live community panel with new HAP 
            // until user selects the content in a live community panel
            if (mTabSelectionControl != null && 
                mTabSelectionControl.GetSelectedId() == ID_LIVECOMMUNITY_PANEL)
            {
                // The HAP ID is resent only while the community tab is the selected one.
                mCommunityPanel.ExecuteJSFunctionToPassHapID();
            }
        }  // end of OnUpdateLiveCommunityPanel()

        #endregion Event Implementations

        #region Properties

        public CommunityPanel CommunityPanel
        {
            get
            {
                return mCommunityPanel;
            }
            set
            {
                mCommunityPanel = value;
            } 
        }  // end of CommunityPanel{}

        public CustomPanelBase HelpPanel
        {
            get
            {
                return mHelpPanel;
            }
            set
            {
                mHelpPanel = value;
            }
        }  // end of HelpPanel{}

        public Controls.TabbedSelectionControl TabSelectionControl
        {
            get
            {
                return mTabSelectionControl;
            }
            set
            {
                mTabSelectionControl = value;
            }
        }  // end of TabSelectionControl{}
        #endregion Properties
    } 
}
