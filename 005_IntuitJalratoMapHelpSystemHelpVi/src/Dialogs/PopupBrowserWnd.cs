/*
 * A form that shows one PopupPanel docked to fill it, titled by the constructor argument, and
 * moves or resizes itself whenever the panel reports a size change. Skinning is added to the form
 * at construction, reapplied to the window on every visibility change, and removed only when
 * RemoveSkin is called. RegisterAsBrowser and GetApplication pass straight through to the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AxSHDocVw;
using SHDocVw;
using mshtml;

using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Dialogs
{
	/// <summary>
	/// Summary description for PopupBrowser.
	/// </summary>
    public class PopupBrowserWnd : Form
    {
        private System.ComponentModel.IContainer components = null;

        # region subcontrols
        /// <summary>
        /// links to subcontrols
        /// </summary>
        private PopupPanel browser;
        # endregion subcontrols	

        # region constants
        private const int defaultHeight = 540;
        private const int defaultWidth = 540;
        # endregion constants

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupBrowserWnd));
            this.browser = new PopupPanel();
            this.SuspendLayout();
            // 
            // browser
            // 
            this.browser.BackColor = System.Drawing.Color.White;
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(104, 0);
            this.browser.TabIndex = 0;
            // 
            // PopupBrowserWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PopupBrowserWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = false;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="title">Title</param>
        public PopupBrowserWnd(string title)
        {
            InitializeComponent();
            // The panel's size reports drive this window's geometry through OnSizeUpdate from here
            // on.
            this.browser.OnSizeUpdate += new System.EventHandler<BrowserSizeChangedEventArgs>(this.OnSizeUpdate);

            this.Text = title;

			//apply to this form
            SkinLoader.AddSkinToForm(this);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            //apply to the window
            SkinLoader.ApplySkinToWindow(this);

            base.OnVisibleChanged(e);
        }

        public void RemoveSkin()
        {
            SkinLoader.RemoveSkinFromWindow(this);
            SkinLoader.RemoveSkinFromForm(this);
        }

        private void OnSizeUpdate(object sender, BrowserSizeChangedEventArgs e)
        {
            switch (e.mPosition)
            {
                case BrowserSizeChangedEventArgs.position.height:
                    // Height and width reports get 10 pixels added, so a reported height of 400
                    // gives a window 410 high; left and top reports are used as they are.
                    this.Height = e.mValue + 10;
                    break;
                case BrowserSizeChangedEventArgs.position.width:
                    this.Width = e.mValue + 10;
                    break;
                case BrowserSizeChangedEventArgs.position.left:
                    this.Left = e.mValue;
                    break; 
                case BrowserSizeChangedEventArgs.position.top:
                    this.Top = e.mValue;
                    break;
                case BrowserSizeChangedEventArgs.position.defaultSizeAndPos:
                    this.Width = defaultWidth;
                    this.Height = defaultHeight;
                    // The window is set to 540 by 540 first, then moved up and left by half of
                    // that, so a Top of 300 becomes 300 - 270 = 30.
                    this.Top = this.Top - (this.Height / 2);
                    this.Left = this.Left - (this.Width / 2);
                    break;
            }
        }// end of OnSizeUpdate

        /// <summary>
        /// The method name is spelled as it stands and calls the panel's RegisterAsBrowser.
        /// </summary>
        public void ReigsterAsBrowser()
        {
            browser.RegisterAsBrowser();
        }

	    public Object GetApplication()
	    {
		    return browser.GetApplication();
	    }
    }
}
