/*
 * A Windows Forms user control that shows a flat toolbar with back, forward and print buttons
 * inside a docked panel. Back and forward start disabled with their off images.
 * forwardOrBackStateChange, driven by browser command-state events, switches each button between
 * its on image and enabled state and its off image and disabled state. The class handles no button
 * clicks itself; ToolBarInstance hands the toolbar to callers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes;
using System.Collections.Generic;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls
{
	using SHDocVw;

	/// <summary> 
	/// Summary description for TopicPanelToolBar.
	/// </summary>
	public class TopicPanelToolBar : System.Windows.Forms.UserControl
	{
		private ToolBar mToolBar;
		private ImageList mToolBarImageList;
		private System.Windows.Forms.Panel mToolBarPanel;
		private System.Windows.Forms.ToolBarButton backButton;
        private ToolBarButton forwardButton;
        private ToolBarButton printButton;

		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gives callers the inner toolbar, the only way to reach its buttons and events from
        /// outside.
        /// </summary>
        public System.Windows.Forms.ToolBar ToolBarInstance
        {
            get { return mToolBar; }
        }

		public TopicPanelToolBar() : base()
		{
			InitializeComponent();
            // Must follow InitializeComponent, which creates both controls and adds the toolbar
            // straight to this control; setting Parent moves it into the panel.
            mToolBar.Parent = mToolBarPanel;
		}

        /// <summary>
        /// processes backward and forward button update requests.
        /// </summary>
        [System.CLSCompliant(false)]
        public void forwardOrBackStateChange(object sender, ForwardOrBackStateChangeEventArgs e)
        {
            // Suspending layout lets the image and enabled changes land in one layout pass.
            mToolBar.SuspendLayout();
            switch (e.mDirection)
            {
                // Image indexes match the order set in InitializeComponent: 1 and 2 are the on
                // arrows for back and forward, 3 and 4 their off arrows. For example, a forward
                // enable sets index 2, and a disable sets 4.
                case CommandStateChangeConstants.CSC_NAVIGATEFORWARD:
                    if (e.mEnable)
                    {
                        forwardButton.ImageIndex = 2; // On position
                        forwardButton.Enabled = true;
                    }
                    else
                    {
                        forwardButton.ImageIndex = 4; // off position
                        forwardButton.Enabled = false;
                    }
                    break;
                case CommandStateChangeConstants.CSC_NAVIGATEBACK:
                    if (e.mEnable)
                    {
                        backButton.ImageIndex = 1; // On position
                        backButton.Enabled = true;
                    }
                    else
                    {
                        backButton.ImageIndex = 3; // Off position
                        backButton.Enabled = false;
                    }
                    break;
                // Any other command constant leaves both buttons unchanged.
                default:
                    break;
            }
            mToolBar.ResumeLayout();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				// The image list was created inside this container, so disposing it also releases
				// the toolbar images.
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopicPanelToolBar));
            this.mToolBar = new System.Windows.Forms.ToolBar();
            this.backButton = new System.Windows.Forms.ToolBarButton();
            this.forwardButton = new System.Windows.Forms.ToolBarButton();
            this.printButton = new System.Windows.Forms.ToolBarButton();
            this.mToolBarImageList = new System.Windows.Forms.ImageList(this.components);
            this.mToolBarPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mToolBar
            // 
            this.mToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.mToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.backButton,
            this.forwardButton,
            this.printButton});
            this.mToolBar.Divider = false;
            this.mToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mToolBar.DropDownArrows = true;
            this.mToolBar.ImageList = this.mToolBarImageList;
            this.mToolBar.Location = new System.Drawing.Point(0, 0);
            this.mToolBar.Name = "mToolBar";
            this.mToolBar.ShowToolTips = true;
            this.mToolBar.Size = new System.Drawing.Size(360, 26);
            this.mToolBar.TabIndex = 0;
            this.mToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.mToolBar.Wrappable = false;
            // 
            // backButton
            // 
            this.backButton.Enabled = false;
            this.backButton.ImageIndex = 3;
            this.backButton.Name = "backButton";
            this.backButton.ToolTipText = "Back";
            // 
            // forwardButton
            // 
            this.forwardButton.Enabled = false;
            this.forwardButton.ImageIndex = 4;
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.ToolTipText = "Next";
            // 
            // printButton
            // 
            this.printButton.ImageIndex = 0;
            this.printButton.Name = "printButton";
            this.printButton.ToolTipText = "Print Topic";
            // 
            // mToolBarImageList
            // 
            this.mToolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mToolBarImageList.ImageStream")));
            this.mToolBarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mToolBarImageList.Images.SetKeyName(0, "toolbar_print.png");
            this.mToolBarImageList.Images.SetKeyName(1, "arrowOn_prev.png");
            this.mToolBarImageList.Images.SetKeyName(2, "arrowOn_next.png");
            this.mToolBarImageList.Images.SetKeyName(3, "arrowOff_prev.png");
            this.mToolBarImageList.Images.SetKeyName(4, "arrowOff_next.png");
            this.mToolBarImageList.Images.SetKeyName(5, "toolbar_sendmail.gif");
            // 
            // mToolBarPanel
            // 
            this.mToolBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mToolBarPanel.Location = new System.Drawing.Point(0, 0);
            this.mToolBarPanel.Name = "mToolBarPanel";
            this.mToolBarPanel.Size = new System.Drawing.Size(360, 32);
            this.mToolBarPanel.TabIndex = 0;
            // 
            // TopicPanelToolBar
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(241)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.mToolBar);
            this.Controls.Add(this.mToolBarPanel);
            this.Name = "TopicPanelToolBar";
            this.Size = new System.Drawing.Size(360, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
