using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Intuit.Jalrato.Map.HelpSystem.HelpInterfaces;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames
{
	/// <summary>
	/// Summary description for ViewerFrameBase.
	/// </summary>
    public abstract class ViewerFrameBase : System.Windows.Forms.Form
	{
		const int				WM_QUERYENDSESSION		= 0x0011;
		const int				SC_MOVE					= 0xF010;
		const uint				WM_KEYDOWN				= 0x0100;
		const uint				WM_KEYUP				= 0x0101;
		const int				TAB_KEY					= 0x09;
		const uint				SWP_NOSIZE				= 0x0001;
		const uint				SWP_NOMOVE				= 0x0002;
		const uint				SWP_NOACTIVATE			= 0x0010;

		protected bool			mNeedAVerticalSizeBar;
		protected bool			mStayHidden;
		protected bool			mIsMaximized;
		protected bool			mClientDisabledSizeMove;
		IntPtr					mClientsTopWindow		= IntPtr.Zero;
		IntPtr					mClientsOwnerWindow		= IntPtr.Zero;
		protected internal int			mLeftLimitOffset;
		protected internal FormWindowState	mLastStateReported;
		protected internal int			mLastXReported			= Int32.MaxValue;
		protected internal int			lastCXReported			= Int32.MaxValue;
		protected internal int			mLastYReported			= Int32.MaxValue;
		protected internal int			mLastCYReported			= Int32.MaxValue;
        protected internal bool         mLastSizeCausedSlide;

        [CLSCompliant(false)]
        protected internal IHelpSystemClient mHelpSystemClient     = null;
        protected int           mMinWidth;
        bool                    mInitializationNeeded               = true;


		/// <summary>
		/// Frame's StayHidden property
		/// </summary>
		public bool StayHidden
		{
			get
			{
				return mStayHidden;
			}
			set
			{
				mStayHidden = value;
			}
		}


		/// <summary>
		/// Frame's InitializationNeeded property
		/// </summary>
		public bool InitializationNeeded
		{
			get
			{
				return mInitializationNeeded;
			}
			set
			{
                mInitializationNeeded = value;
			}
		}


		/// <summary>
		/// Frame's MinWidth property
		/// </summary>
		public int MinWidth
		{
			get
			{
				return mMinWidth;
			}
			set
			{
                mMinWidth = value;
			}
		}


		/// <summary>
		/// Frame's ShowWithoutActivation property
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Moves are blocked while maximized or while the client has disabled size and move: both
		/// the system menu Move command and a caption drag are swallowed.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case Win32.WM_SYSCOMMAND:
					if (mIsMaximized || mClientDisabledSizeMove)
					{
						if (m.WParam.ToInt32() == SC_MOVE)
							return;
					}
					break;


				case Win32.WM_NCLBUTTONDOWN:
					if (mIsMaximized || mClientDisabledSizeMove)
					{
						if ((int)m.WParam == Win32.HTCAPTION)
							return;
					}
					break;


				case 0x0214:	// WM_SIZING.
					Win32.Win32Rect rc = new Win32.Win32Rect();
					rc.left = rc.right = rc.top = rc.bottom = 0;
					rc = (Win32.Win32Rect) Marshal.PtrToStructure(m.LParam, typeof(Win32.Win32Rect));
					// Keeps the frame at least mMinWidth wide by pinning the edge that is not
					// being dragged. For example, with Right at 800 and mMinWidth 300, a left-edge
					// drag is stopped at left 500.
					if ((rc.right - rc.left) < mMinWidth)
					{
						if ((m.WParam == (IntPtr)Win32.WMSZ_LEFT) || (m.WParam == (IntPtr)Win32.WMSZ_BOTTOMLEFT) || (m.WParam == (IntPtr)Win32.WMSZ_TOPLEFT))
						{
							rc.left = Right - mMinWidth;
							Marshal.StructureToPtr(rc, m.LParam, true);
							m.Result = new IntPtr(1); // TRUE;
						}
						if ((m.WParam == (IntPtr)Win32.WMSZ_RIGHT) || (m.WParam == (IntPtr)Win32.WMSZ_BOTTOMRIGHT) || (m.WParam == (IntPtr)Win32.WMSZ_TOPRIGHT))
						{
							rc.right = Left + mMinWidth;
							Marshal.StructureToPtr(rc, m.LParam, true);
							m.Result = new IntPtr(1); // TRUE
						}
					}
					break;


				case Win32.WM_SHOWWINDOW:
					// While StayHidden is set, a request to show the window is swallowed, so the
					// frame stays hidden until the flag is cleared.
					if ((int)m.WParam == 1 && mStayHidden)
					{
						m.Result = IntPtr.Zero;
						return;
					}
					break;


				// Always answers yes to ending the session so the viewer never holds up logoff or
				// shutdown.
				case WM_QUERYENDSESSION:
                    m.Result = (IntPtr)1;
                    return;
			}

			base.WndProc(ref m);
		}


		/// <summary>
		/// Frame's ClientsTopWindow property
		/// </summary>
        public virtual IntPtr ClientsTopWindow
		{
			get
			{
				return mClientsTopWindow;
			}

			set
			{
				// A handle that is zero or no longer a window resets both stored handles, so the
				// frame is not left owned by a dead window.
				if (value != IntPtr.Zero && Win32.IsWindow((IntPtr)value))
				{
					mClientsTopWindow = value;
					mClientsOwnerWindow = value;
					// Setting GWL_HWNDPARENT makes the given window the owner, so the frame stays
					// above it and is hidden with it.
					Win32.SetWindowLong(Handle, Win32.GWL_HWNDPARENT, (int)(IntPtr)value);
				}
				else
				{
					mClientsTopWindow = mClientsOwnerWindow = IntPtr.Zero;
				}
			}
		}
		/// <summary>
		/// Frame's ClientsOwnerWindow property
		/// </summary>
        public virtual IntPtr ClientsOwnerWindow
		{
                get
                {
                    return mClientsOwnerWindow;
                }

                set 
                {
                    if (value != IntPtr.Zero && Win32.IsWindow((IntPtr)value))
				    {
                        mClientsOwnerWindow = value;
					    Win32.SetWindowLong(Handle, Win32.GWL_HWNDPARENT, (int)(IntPtr)value);
				    }
				    else
				    {
                        mClientsOwnerWindow = IntPtr.Zero;
				    }
                }
		}
		/// <summary>
		/// Method to change the frame's border style
		/// </summary>
		/// <param name="borderStyle"></param>
        public virtual void ChangeBorderStyle(FormBorderStyle borderStyle)
		{
			if (FormBorderStyle == borderStyle)
				return;

			// Changing the border style can move or resize the form; notifications are held back
			// and the old bounds are put back, so the client sees no change of position.
			DisableClientNotification = true;
			Rectangle bounds = Bounds;
			FormBorderStyle = borderStyle;
			Bounds = bounds;
			DisableClientNotification = false;
		}


		/// <summary>
		/// Method to enable/disable frame size and move
		/// </summary>
		/// <param name="enable"></param>
        public virtual void EnableSizeMove(bool enable)
		{
			mClientDisabledSizeMove = !enable;

			Control control = null;

			foreach (Control c in this.Controls)
			{
				if (c.Name == "verticalSizeBar")
				{
					control = c;
					break;
				}
			}

			if (control != null)
			{
				control.Enabled = enable;
			}

			// A maximized frame stays fixed even when the client enables sizing.
			if (enable && !mIsMaximized)
				ChangeBorderStyle(FormBorderStyle.Sizable);
			else
				 ChangeBorderStyle(FormBorderStyle.FixedDialog);
		}


		/// <summary>
		/// Frame XLimitOffset property
		/// </summary>
		public int XLimitOffset
		{
			get
			{
				return mLeftLimitOffset;
			}

			set
			{
				mLeftLimitOffset = value;;
			}
		}


		/// <summary>
		/// Frame DisableClientNotification
		/// </summary>
		public bool DisableClientNotification
		{
			get
			{
				return (mDisableClientNotificationDepth > 0);
			}

			// This is a counter, not a flag: each true must be paired with a false, and nesting is
			// allowed. Notification resumes only when the depth falls back to zero.
			set
			{
				if (value)
					mDisableClientNotificationDepth++;
				else
					mDisableClientNotificationDepth--;
			}
		}

		/// <summary>
		/// Frame's HelpSystemClient property
		/// </summary>
        [CLSCompliant(false)]
        public IHelpSystemClient HelpSystemClient
		{
			get
			{
				return mHelpSystemClient;
			}

			set
			{
				mHelpSystemClient = value;
			}
		}


		private int		mDisableClientNotificationDepth	= 0;


		/// <summary>
		/// Constructor for ViewerFrameBase
		/// </summary>
		protected ViewerFrameBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.BackColor = Color.White;
			Closing += new CancelEventHandler(OnFormClosing);
		}


		public virtual void ApplySkin() {}


		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewerFrameBase));
			//
			// ViewerFrameBase
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ViewerFrameBase";
			this.Text = "Have a Question?";

		}
		#endregion


		/// <summary>
		/// Defns event when the frame is closing to a client
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void FrameClosingHandler(object sender, EventArgs e);
		public event FrameClosingHandler FrameClosing;


		/// <summary>
		/// Event handler for OnFrameClosing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnFrameClosing(object sender, EventArgs e)
		{
			if (FrameClosing != null)
			{
				FrameClosing(sender, e);
			}
		}


		/// <summary>
		/// Event handler for OnFormClosing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnFormClosing(object sender, CancelEventArgs e)
		{
			// Focus is handed back to the host's owner window before the frame hides.
			Win32.SetForegroundWindow((int)(IntPtr)ClientsOwnerWindow);

			if (mHelpSystemClient != null)
			{
				HelpViewer.DebugWriteLine("ViewerVisibilityChanged visible = false");
				mHelpSystemClient.ViewerClosed();
			}

			// stop closing because we want to hide and keep around for next time
			e.Cancel = true;

			Visible = false;
			mInitializationNeeded = true;
			mStayHidden = true;
		}


		public bool NeedsVerticalSizeBar
		{
			get
			{
				return mNeedAVerticalSizeBar;
			}
		}


		internal virtual void VerticalSizeBarMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
                // Moves the left edge by the bar's mouse offset while the right edge stays in
                // place; 0x0004 is SWP_NOZORDER.
                Win32.SetWindowPos(Handle, IntPtr.Zero, Left + e.X, Top, Width - e.X, Height, 0x0004);
			}
		}


		protected override void OnMove(EventArgs e)
		{
			SizedOrMoved();

			base.OnMove(e);
		}


		protected bool UnreportedFrameChanges
		{
			get
			{
				// The reported fields start at Int32.MaxValue so that the first check always
				// counts as a change.
				return mLastXReported != Left || mLastYReported != Top ||
					lastCXReported != Width || mLastCYReported != Height ||
					mLastStateReported != WindowState;
			}
		}


		protected void SetLastReportedItemsToCurrent()
		{
			mLastXReported = Left;
			mLastYReported = Top;
			lastCXReported = Width;
			mLastCYReported = Height;
			mLastStateReported = WindowState;
		}


		public virtual void Maximize(int left, int top, int width, int height)
		{
			MaximizedBounds = new Rectangle(left, top, width, height);
			WindowState = FormWindowState.Maximized;
		}


		public virtual void Restore()
		{
			if (WindowState != FormWindowState.Normal)
				WindowState = FormWindowState.Normal;
		}


		public virtual void Minimize(int left, int top, int width, int height)
		{
			if (WindowState != FormWindowState.Minimized)
				WindowState = FormWindowState.Minimized;
		}


		/// <summary>
		/// The last reported values are updated even when nothing is sent, so changes made while
		/// hidden or muted are never reported later.
		/// </summary>
		protected void SizedOrMoved()
		{
			if ((mHelpSystemClient != null) &&
				(!DisableClientNotification) &&
				(Visible) &&
				(UnreportedFrameChanges))
			{
				FrameWindowState wState = FrameWindowState.Normal;

				// mIsMaximized covers the docked frame's own maximize, which keeps WindowState
				// Normal.
				if (WindowState == FormWindowState.Maximized || mIsMaximized)
				{
					wState = FrameWindowState.Maximized;
				}
				else if (WindowState == FormWindowState.Minimized)
				{
                    wState = FrameWindowState.Minimized;
				}
				else
				{
					wState = FrameWindowState.Normal;
				}

				HelpViewer.DebugWriteLine("ViewerPositionChanged x = " + Left +
                    " y = " + Top + " width = " + Width + " height = " +
                    Height + " state = " + wState + " slide = " + mLastSizeCausedSlide);
				mHelpSystemClient.ViewerPositionChanged(Left, Top, Width, Height, wState,
					mLastSizeCausedSlide);
			    // The slide flag belongs to only one report and is cleared once sent.
			    mLastSizeCausedSlide = false;
			}

		    SetLastReportedItemsToCurrent();
		}


		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			SizedOrMoved();
		}


		public virtual void BringToTop(bool activate)
		{
			// If the window handle stored for the client's owner window doesn't
			// refer to an existing window, that window must have cease to exist,
			// in which case the viewer's owner behavior has been disabled already
			// and the "repositioning" below will have no effect -- so we'll just
			// reset the client's "topmost" window to zero.
			if (mClientsOwnerWindow != IntPtr.Zero && !Win32.IsWindow(mClientsOwnerWindow))
			{
				mClientsTopWindow = IntPtr.Zero;
			}

			if (!activate)
			{
				if (mClientsOwnerWindow != IntPtr.Zero)
					ChangeZOrder();
			}
			else
			{
				Activate();
				Focus();
			}
		}


		protected virtual void ChangeZOrder()
		{
			const uint FLAGS =
				SWP_NOSIZE |
				SWP_NOMOVE |
				SWP_NOACTIVATE;

			// Placing the frame just below the owner window in Z order, without moving, sizing or
			// activating it.
			Win32.SetWindowPos(Handle, mClientsOwnerWindow, 0, 0, 0, 0, FLAGS);
		}


		protected override bool ProcessTabKey(bool forward)
		{
			// Try to cause the WebBrowser control to handle focus change on a
			// TAB key. Unfortunately, if the WebBrowser is not sited, these
			// messages will have no effect.
			Control activeControl = ActiveControl;

			if (activeControl != null && activeControl is AxSHDocVw.AxWebBrowser)
			{
				// The lParam values hold a repeat count of 1 and the scan code; the key-up value
				// also sets the previous-state and transition bits.
				const int FLAGS = 0x000F0001;
				const int FLAGS_KEY_UP = unchecked((int)0xC00F0001);

				Win32.PostMessage(activeControl.Handle, WM_KEYDOWN, (IntPtr)TAB_KEY, (IntPtr)FLAGS);
				Win32.PostMessage(activeControl.Handle, WM_KEYUP, (IntPtr)TAB_KEY, (IntPtr)FLAGS_KEY_UP);

				return true;
			}

			return base.ProcessTabKey(forward);
		}
	}
}
