/*
 * Hosts a flat ToolBar with back, forward and print buttons that drive a TopicPanel. Browser
 * command-state events come in through forwardOrBackStateChange, which switches each navigation
 * button between its enabled and greyed image and enables or disables it. Button clicks are mapped
 * by position to GoBack, GoForward or Print on the panel assigned through RelatedPanel, so that
 * property must be set before the user can click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Controls
{
	public class TopicPanelToolBar : UserControl
	{
        private ToolBar mToolBar;
        private ImageList mToolBarImageList;
        private ToolBarButton mBackButton;
        private ToolBarButton mForwardButton;
        private ToolBarButton mSeperatorButton;
        private ToolBarButton mPrintButton;
        /// <summary>
        /// Owns the image list created in InitializeComponent, so disposing this container in
        /// Dispose also releases the toolbar images.
        /// </summary>
        private IContainer mComponents;
        private Panel mToolBarPanel;

        /// <summary>
        /// Receives every button click; stays null until RelatedPanel is assigned.
        /// </summary>
        private TopicPanel mTopicPanel;

		#region Construction / Destruction

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TopicPanelToolBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set the parent of toolbar.
            mToolBar.Parent = mToolBarPanel;
		}

		#endregion

		/// <summary>
		/// This function is called when a back button state & forward button state change event occurs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.CLSCompliant(false)]
		public void forwardOrBackStateChange(object sender, ForwardOrBackStateChangeEventArgs e)
		{
            // Suspending layout lets the image change and the enabled change go through as one
            // layout pass instead of two.
            mToolBar.SuspendLayout();
			
			// Directions other than forward and back are ignored. Image pairs are 0/1 for back
			// enabled/disabled and 2/3 for forward enabled/disabled, matching the disabled start
			// state (back 1, forward 3) set in InitializeComponent.
			switch(e.mDirection)
			{
				// Forward button state changed
				case SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEFORWARD:
					if(e.mEnable)
					{
						mForwardButton.ImageIndex = 2;
						mForwardButton.Enabled = true;
					}
					else
					{
						mForwardButton.ImageIndex = 3;
						mForwardButton.Enabled = false;
					}
					break;
				
				// Back button state changed
				case SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEBACK:
					if(e.mEnable)
					{
						mBackButton.ImageIndex = 0;
						mBackButton.Enabled = true;
					}
					else
					{
						mBackButton.ImageIndex = 1;
						mBackButton.Enabled = false;
					}
					break;
			}
			
			mToolBar.ResumeLayout();
		}

        /// <summary>
        /// Gets / Sets the related panel for this toolbar.
        /// </summary>
        [System.CLSCompliant(false)]
        public TopicPanel RelatedPanel
        {
            get
            {
                return mTopicPanel;    
            }

            set
            {
                mTopicPanel = value;
            }
        }

		#region Destruction

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if(disposing)
			{
				if (mComponents != null)
				{
                    mComponents.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#endregion
        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mComponents = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopicPanelToolBar));
			this.mToolBar = new System.Windows.Forms.ToolBar();
			this.mBackButton = new System.Windows.Forms.ToolBarButton();
			this.mForwardButton = new System.Windows.Forms.ToolBarButton();
			this.mSeperatorButton = new System.Windows.Forms.ToolBarButton();
			this.mPrintButton = new System.Windows.Forms.ToolBarButton();
			this.mToolBarImageList = new System.Windows.Forms.ImageList(this.mComponents);
			this.mToolBarPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// toolBar
			// 
			this.mToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.mToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.mBackButton,
																						this.mForwardButton,
																						this.mSeperatorButton,
																						this.mPrintButton});
			this.mToolBar.Divider = false;
            this.mToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mToolBar.DropDownArrows = true;
			this.mToolBar.ImageList = this.mToolBarImageList;
            this.mToolBar.Location = new System.Drawing.Point(0, 0);
			this.mToolBar.Name = "toolBar";
			this.mToolBar.ShowToolTips = true;
			this.mToolBar.Size = new System.Drawing.Size(360, 26);
			this.mToolBar.TabIndex = 0;
			this.mToolBar.TabStop = false;
            this.mToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.mToolBar.Wrappable = false;
			this.mToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// mBackButton
			// 
			this.mBackButton.Enabled = false;
			this.mBackButton.ImageIndex = 1;
			this.mBackButton.Name = "backButton";
			this.mBackButton.Text = "Back";
			this.mBackButton.ToolTipText = "Back";
			// 
			// mForwardButton
			// 
			this.mForwardButton.Enabled = false;
			this.mForwardButton.ImageIndex = 3;
			this.mForwardButton.Name = "forwardButton";
			this.mForwardButton.ToolTipText = "Next";
			// 
			// mSeperatorButton
			// 
			this.mSeperatorButton.Name = "seperatorButton";
			this.mSeperatorButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// mPrintButton
			// 
			this.mPrintButton.ImageIndex = 4;
			this.mPrintButton.Name = "printButton";
			this.mPrintButton.Text = "Print Topic";
			this.mPrintButton.ToolTipText = "Print Topic";
			// 
			// mToolBarImageList
			// 
			this.mToolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolBarImageList.ImageStream")));
			this.mToolBarImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mToolBarImageList.Images.SetKeyName(0, "");
			this.mToolBarImageList.Images.SetKeyName(1, "");
			this.mToolBarImageList.Images.SetKeyName(2, "");
			this.mToolBarImageList.Images.SetKeyName(3, "");
			this.mToolBarImageList.Images.SetKeyName(4, "");
			this.mToolBarImageList.Images.SetKeyName(5, "");
			// 
			// mToolBarPanel
			// 
            this.mToolBarPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.mToolBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mToolBarPanel.Location = new System.Drawing.Point(0, 0);
			this.mToolBarPanel.Name = "toolBarPanel";
			this.mToolBarPanel.Size = new System.Drawing.Size(360, 32);
			this.mToolBarPanel.TabIndex = 0;
			this.mToolBarPanel.TabStop = false;
			// 
			// TopicPanelToolBar
			// 
			this.Controls.Add(this.mToolBar);
			this.Controls.Add(this.mToolBarPanel);
			this.Name = "TopicPanelToolBar";
            this.Size = new System.Drawing.Size(360, 32);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for all tool bar button clicks.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void toolBar_ButtonClick(
            object sender,
            System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Dispatch goes by position in the Buttons collection built in InitializeComponent: 0
            // back, 1 forward, 2 the separator (ignored), 3 print; reordering the buttons there
            // changes which panel method each one calls.
            switch (mToolBar.Buttons.IndexOf(e.Button))
            {
                // Handle back.
                case 0:
                    mTopicPanel.GoBack();
                    break;

                // Handle forward.
                case 1:
                    mTopicPanel.GoForward();
                    break;

                // Handle print.
                case 3:
                    mTopicPanel.Print();
                    break;
            }
        }

        #endregion
  }
}
