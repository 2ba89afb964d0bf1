using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer
{
	/// <summary>
	/// Summary description for StartupProgressBarMessage.
	/// </summary>
	public class StartupProgressBarMessage : System.Windows.Forms.Form
	{
		/// <summary>
		/// One tick is 200 ms and MAX_TIME is 10000 ms, so the window closes by itself after about
		/// 50 ticks, even if CanDestroy is never set.
		/// </summary>
		const int				STARTUP_TIMER_INTERVAL = 200; // mils
		const int				PROGRESS_BAR_STEP = 10;
		const int				PROGRESS_BAR_MAX = 100;
		const int				PROGRESS_BAR_MIN = 0;
		const int				MAX_TIME = 10000; //mils


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int				mTotalTime;
		private int				mXCoord;
		private int				mYCoord;
		private Timer			mStartupTimer;


		public bool CanDestroy
		{
			set
			{
				mCanDestroy = value;
			}
		}


		protected override void Dispose( bool disposing )
		{
			if (mStartupTimer != null)
			{
				mStartupTimer.Stop();
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Public method to hide this "loading..." message
		/// </summary>
		public void Stop()
		{
			Hide();

			if (mStartupTimer != null)
				mStartupTimer.Stop();
		}



		/// <summary>
		/// Event handler for this form's timer
		/// </summary>
		/// <param name="myObject"></param>
		/// <param name="myEventArgs"></param>
		private void ProgressBarProc(Object myObject, EventArgs myEventArgs)
		{
			// The form disposes itself here, so callers must not use it after setting CanDestroy.
			if (mTotalTime > MAX_TIME || mCanDestroy)
			{
				Stop();
				Dispose();

				return;
			}

			mTotalTime += STARTUP_TIMER_INTERVAL;

			if (!Visible)
			{
                Show();
				// The window is shown on the first tick and then placed; the position has to be
				// set after Show.
				DesktopLocation = new Point(mXCoord, mYCoord);
			}

			// The bar wraps from 100 back to 0, so it keeps moving with no known end.
			if (mStartupProgressBar.Value == PROGRESS_BAR_MAX)
			   mStartupProgressBar.Value = PROGRESS_BAR_MIN;

			mStartupProgressBar.Step = PROGRESS_BAR_STEP;
			mStartupProgressBar.PerformStep();
		}
        private System.Windows.Forms.Label StartupMessageLabel;
        public System.Windows.Forms.ProgressBar mStartupProgressBar;


		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupProgressBarMessage));
			this.mStartupProgressBar = new System.Windows.Forms.ProgressBar();
			this.StartupMessageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mStartupProgressBar
			// 
			this.mStartupProgressBar.Location = new System.Drawing.Point(15, 37);
			this.mStartupProgressBar.Name = "mStartupProgressBar";
			this.mStartupProgressBar.Size = new System.Drawing.Size(150, 23);
			this.mStartupProgressBar.TabIndex = 0;
			// 
			// StartupMessageLabel
			// 
			this.StartupMessageLabel.AutoSize = true;
			this.StartupMessageLabel.Location = new System.Drawing.Point(12, 9);
			this.StartupMessageLabel.Name = "StartupMessageLabel";
			this.StartupMessageLabel.Size = new System.Drawing.Size(139, 13);
			this.StartupMessageLabel.TabIndex = 1;
			this.StartupMessageLabel.Text = "Loading Help... Please Wait";
			// 
			// StartupProgressBarMessage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(177, 82);
			this.ControlBox = false;
			this.Controls.Add(this.StartupMessageLabel);
			this.Controls.Add(this.mStartupProgressBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartupProgressBarMessage";
			this.Text = "Help";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Constructor for StartupProgressBarMessage
		/// </summary>
		/// <param name="xCoord"></param>
		/// <param name="yCoord"></param>
		public StartupProgressBarMessage(int xCoord, int yCoord)
		{
			InitializeComponent();
			mXCoord = xCoord;
			mYCoord = yCoord;

			mStartupTimer = new Timer();
			mStartupTimer.Interval = STARTUP_TIMER_INTERVAL;
			mStartupTimer.Tick += new EventHandler(ProgressBarProc);
			mStartupTimer.Start();
		}
		bool mCanDestroy;


		/// <summary>
		/// Frame ShowWithoutActivation property
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}
	}
}
