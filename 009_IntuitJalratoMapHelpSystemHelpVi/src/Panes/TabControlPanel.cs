/*
 * Declares a white panel that holds three sub-panels: community, help and trouble. Each sub-panel
 * sits in its own field, reached through a plain get/set property, and has an integer ID and a
 * text key given as constants. The setters do no checks, so each sub-panel stays null until a
 * caller assigns one.
 */
using System;
using System.Windows.Forms;

using Intuit.Jalrato.Map.HelpSystem;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub;


using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes
{
    [CLSCompliant(false)]
    public class TabControlPanel : CustomPanelBase
    {
        /// <summary>
        /// The IDs do not follow declaration order: help is 0, trouble 1 and community 2.
        /// </summary>
        public const Int32 ID_LIVECOMMUNITY_PANEL = 2;
        public const Int32 ID_HELP_PANEL = 0;
        public const Int32 ID_TROUBLE_PANEL = 1;

        public const String TEXT_LIVECOMMUNITY_PANEL = "community";
        public const String TEXT_HELP_PANEL = "help";
        public const String TEXT_TROUBLE_PANEL = "trouble";
        
        private CustomPanelBase mCommunityPanel;
        private CustomPanelBase mHelpPanel;
        private CustomPanelBase mTroublePanel;

        /// <summary>
        /// A public static delegate field, not an event. All instances share it, any code can
        /// replace it, and it stays null until assigned.
        /// </summary>
        public static EventHandler<EventArgs> OnSetFocusToSearchPanelInputField;
                
        /// <summary>
        /// default constructor
        /// </summary>
        public TabControlPanel()
            : base()
        {
            this.BackColor = System.Drawing.Color.White;

            this.Name = "TabControlPanel";
        }

        public CustomPanelBase CommunityPanel
        {
            get
            {
                return this.mCommunityPanel;
            }
            set
            {
                this.mCommunityPanel = value;
            }
        }

        public CustomPanelBase HelpPanel
        {
            get
            {
                return this.mHelpPanel;
            }
            set
            {
                this.mHelpPanel = value;
            }
        }

        public CustomPanelBase TroublePanel
        {
            get
            {
                return this.mTroublePanel;
            }
            set
            {
                this.mTroublePanel = value;
            }
        }
    }
}
