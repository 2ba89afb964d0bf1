/*
 * Docked help-viewer window that keeps its width fixed while the user drags its right edge,
 * sliding the whole frame instead, and lets the left edge travel outward only as far as
 * XLimitOffset allows. WndProc rewrites the WM_SIZING rectangle and collects the resulting change
 * in mLeftLimitCorrection. OnResize or OnMove then folds that change into XLimitOffset once,
 * before the base class reports the new position to the client. Maximize emulates a maximized
 * state with a fixed border and explicit bounds. EnableSizeMove and the message handler gray
 * system-menu items and block Close while the client has disabled sizing.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames
{
    public class DockedViewerFrame : ViewerFrameBase
	{
		const int						WM_SIZE					= 0x0005;
		const int						WM_NCLBUTTONDBLCLK		= 0x00A3;
		const int						SC_CLOSE				= 0xF060;
		const uint						MF_ENABLED				= 0x0000;
		const uint						MF_GRAYED				= 0x0001;
		const uint						MF_BYPOSITION			= 0x0400;

		/// <summary>
		/// Pending change to XLimitOffset from the current WM_SIZING drag; applied and cleared by
		/// OnResize or OnMove.
		/// </summary>
		protected int					mLeftLimitCorrection;
		/// <summary>
		/// Right edge this frame last slid to; a WM_SIZING rectangle whose right edge equals it is
		/// left untouched, and Int32.MaxValue means none yet.
		/// </summary>
		protected int					mLastSlideRightPosition;


		public DockedViewerFrame()
		{
			MinimizeBox = false;
			MaximizeBox = false;
			// Asks for the vertical size bar whose drags VerticalSizeBarMouseMove handles.
			mNeedAVerticalSizeBar = true;
			ShowInTaskbar = true;

			Name = "DockedViewerFrame";
		}


		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// Activates on a non-client click because the base frame shows without activation;
				// this happens even when the base then swallows a caption drag.
				case Win32.WM_NCLBUTTONDOWN:
				    if (!Focused)
				    {
				        Activate();
				    }
				    base.WndProc(ref m);
                    return;


				case Win32.WM_INITMENUPOPUP:
					int item = m.LParam.ToInt32();
					// The high word of lParam is nonzero when the popup is the window (system)
					// menu, so only that menu is changed, and its items are grayed by position
					// rather than by command.
					int index = item >> 16;

					if (index == 1)
					{
                        int count = Win32.GetMenuItemCount((IntPtr)m.WParam);

						if (count > 0)
						{
							if (mIsMaximized)
							{
                                Win32.EnableMenuItem((IntPtr)m.WParam, 0, MF_GRAYED | MF_BYPOSITION);
                                Win32.EnableMenuItem((IntPtr)m.WParam, 1, MF_GRAYED | MF_BYPOSITION);
                                Win32.EnableMenuItem((IntPtr)m.WParam, 2, MF_GRAYED | MF_BYPOSITION);
							}
							if (mClientDisabledSizeMove)
							{
                                Win32.EnableMenuItem((IntPtr)m.WParam, 1, MF_GRAYED | MF_BYPOSITION);
							}
						}
					}

					base.WndProc(ref m);
					return;


				case Win32.WM_ENTERSIZEMOVE:
					// Each drag starts with no pending correction and no remembered slide
					// position.
					mLeftLimitCorrection = 0;
					mLastSlideRightPosition = Int32.MaxValue;
					base.WndProc(ref m);
					return;


				case Win32.WM_SIZING:
					// Right-edge drags slide the frame instead of resizing it: the new right edge
					// is Right minus xOffset, and the left edge follows at the same Width.
					// Shrinking (delta > 0) slides left by at most XLimitOffset; e.g. XLimitOffset
					// 30, Right 800 and a proposed right of 750 give delta 50, xOffset 30, a right
					// edge of 770, and a correction of -30 that leaves XLimitOffset at 0. Widening
					// (delta < 0) slides right by the full amount and raises XLimitOffset.
					if ((m.WParam == (IntPtr)Win32.WMSZ_RIGHT) ||
                        (m.WParam == (IntPtr)Win32.WMSZ_BOTTOMRIGHT) ||
                        (m.WParam == (IntPtr)Win32.WMSZ_TOPRIGHT))
					{
						Win32.Win32Rect rc = new Win32.Win32Rect();
						rc.left = rc.right = rc.top = rc.bottom = 0;
						rc = (Win32.Win32Rect) Marshal.PtrToStructure(m.LParam, typeof(Win32.Win32Rect));
						int delta = Right - rc.right;

						if (delta != 0 && mLastSlideRightPosition != rc.right)
						{
							int beforeResizeLeftEdge  = Left;
							int afterResizeRightEdge  = Right;
							int afterResizeLeftEdge   = 0;

							int xOffset;
							if (delta > 0)
							{
								if ((XLimitOffset - delta) < 0)
								{
									xOffset = XLimitOffset;
								}
								else
								{
									xOffset = delta;
								}
							}
							else
							{
								xOffset = delta;
							}

							if (xOffset != 0)
							{
								// Adjust the right edge
								afterResizeRightEdge = Right - xOffset;
								mLastSlideRightPosition = afterResizeRightEdge;
								rc.right = afterResizeRightEdge;

								// Relate the left edge to it
								afterResizeLeftEdge = rc.right - Width;

								// Send updated rectangle to system
								rc.left = afterResizeLeftEdge;
								Marshal.StructureToPtr(rc, m.LParam, true);
								m.Result = (IntPtr)1;

								// Marks the next position report to the client as a slide;
								// SizedOrMoved clears it.
								mLastSizeCausedSlide = true;

								mLeftLimitCorrection = -xOffset;
							}
							else
							{   // xOffset for slide of right edge is zero
								// Reached when no leftward slide is allowed (xOffset 0): the
								// rectangle is pinned to the current edges so the frame stays put.
								rc.left = beforeResizeLeftEdge;
								rc.right = afterResizeRightEdge;
								Marshal.StructureToPtr(rc, m.LParam, true);
								m.Result = (IntPtr)1;
							}		
						}               // if XOffset changed because of size right edge move
					}                   // If event is caused by user dragging right edge

					// For left-edge drags, delta is how far the edge moves outward. Moving out
					// beyond XLimitOffset is clamped; e.g. XLimitOffset 20, Left 100 and a
					// proposed left of 70 give delta 30, so the left edge becomes 80 and the
					// correction is -20. Moving inward raises the limit by the distance moved,
					// capped at Width minus mMinWidth.
					if ((m.WParam == (IntPtr)Win32.WMSZ_LEFT) ||
                        (m.WParam == (IntPtr)Win32.WMSZ_BOTTOMLEFT) ||
                        (m.WParam == (IntPtr)Win32.WMSZ_TOPLEFT))
					{
						mLeftLimitCorrection = 0;
						Win32.Win32Rect rc = new Win32.Win32Rect();
						rc.left = rc.right = rc.top = rc.bottom = 0;
						rc = (Win32.Win32Rect) Marshal.PtrToStructure(m.LParam, typeof(Win32.Win32Rect));
						int delta = Left - rc.left;

						if (delta != 0)
						{
							if (delta > XLimitOffset)
							{
								rc.left = Left - XLimitOffset;
								mLeftLimitCorrection -= XLimitOffset;
								Marshal.StructureToPtr(rc, m.LParam, true);
								m.Result = (IntPtr)1;
							}
							else
							{    // Dragging left edge toward center
								if (delta < 0)
								{
									int frameResizeLimit = Width - mMinWidth;

									if (frameResizeLimit > 0)
									{
										if (Math.Abs(delta) > frameResizeLimit)
									    {
										    mLeftLimitCorrection += frameResizeLimit;
										}
										else
										{
											mLeftLimitCorrection -= delta;
										}
									}
								}
								else
								{  // if delta != 0
									mLeftLimitCorrection -= delta;
								}
							}
						}                  // if delta != 0
					}                  // If region substitution is because of left edge sizing

					// The base class still enforces mMinWidth on the rectangle, which may have
					// been rewritten above.
					base.WndProc(ref m);
					return;

				case Win32.WM_SYSCOMMAND:
                    IntPtr lParm = m.WParam;
					// While the client has disabled size and move, a close system command is
					// dropped.
					if (lParm.ToInt32() == SC_CLOSE &&
						mClientDisabledSizeMove)
						return;
					base.WndProc(ref m);
					return;


				case WM_SIZE:
					int active = m.WParam.ToInt32();
					// A wParam of 0 is SIZE_RESTORED; the sizable border comes back only when
					// neither emulated maximize nor disabled sizing still applies.
					if (active == 0 && !mClientDisabledSizeMove && !mIsMaximized &&
						FormBorderStyle != FormBorderStyle.Sizable)
					{
						ChangeBorderStyle(FormBorderStyle.Sizable);
					}

					base.WndProc(ref m);
					break;

                case WM_NCLBUTTONDBLCLK:
				    // Swallowing a caption double-click keeps Windows from toggling maximize.
				    if ((int)m.WParam == Win32.HTCAPTION)
					{
						m.Result = (IntPtr)0;
						return;
                    }
					else
					    base.WndProc(ref m);
                    return;

                default:
                    base.WndProc(ref m);
				    return;
			}
		}


		protected override void OnResize(EventArgs e)
		{
			// Whichever of OnResize or OnMove runs first consumes the correction, so it is applied
			// once and before the base reports the position.
			if (mLeftLimitCorrection != 0)
			{
				XLimitOffset = XLimitOffset + mLeftLimitCorrection;
                mLeftLimitCorrection = 0;
			}
            base.OnResize(e);
		}


		protected override void OnMove(EventArgs e)
		{
			if (mLeftLimitCorrection != 0)
			{
				XLimitOffset = XLimitOffset + mLeftLimitCorrection;
                mLeftLimitCorrection = 0;
			}
            base.OnMove(e);
		}


		public override void Maximize(int left, int top, int width, int height)
		{
			// Set before the bounds change so the OnMove and OnResize it triggers report
			// Maximized; WindowState itself stays Normal.
			mIsMaximized = true;

			if (!Visible)
				Visible = true;

			WindowState = FormWindowState.Normal;


			if (FormBorderStyle != FormBorderStyle.FixedDialog)
				FormBorderStyle = FormBorderStyle.FixedDialog;

			Left = left;
			Top = top;
			Width = width;
			Height = height;
		}


		public override void Restore()
		{
			mIsMaximized = false;
			base.Restore();

			// ChangeBorderStyle keeps the bounds and suppresses client notification during the
			// switch.
			if (FormBorderStyle != FormBorderStyle.Sizable)
				ChangeBorderStyle(FormBorderStyle.Sizable);
		}


		public override void Minimize(int left, int top, int width, int height)
		{
			mIsMaximized = false;
			Left = left;
			Top = top;
			Width = width;
			Height = height;
			base.Minimize(left, top, width, height);
		}


		/// <summary>
		/// A positive e.X narrows the frame by moving its left edge right; a negative one widens
		/// it. The step is trimmed so Width stays at least MinWidth and a widening step never
		/// exceeds XLimitOffset; e.g. XLimitOffset 20 and e.X -50 give a compensation of 30, a step
		/// of -20, and XLimitOffset 0. XLimitOffset changes by the same step the base then applies.
		/// </summary>
		internal override void VerticalSizeBarMouseMove(object sender, MouseEventArgs e)
		{
			int compensatingXOffset = 0;

			if (e.X == 0) return;

			if (e.Button == MouseButtons.Left)
			{
				if (e.X > 0)
				{   // Dragging to the left
					if (Width == mMinWidth) return; // Already at most left
                    if ((Width - e.X) < mMinWidth)
					{
						compensatingXOffset = (Width - e.X) - MinWidth;
					}
				}
				else
				{   // Dragging to the right
					if ((Width + Math.Abs(e.X)) >= MaximumSize.Width)
					{
						compensatingXOffset = (Width + Math.Abs(e.X)) - MaximumSize.Width;
					}

					if (XLimitOffset == 0) return;

					if (Math.Abs(e.X) > XLimitOffset)
					{
						compensatingXOffset = Math.Abs(e.X) - XLimitOffset;
					}
				}

				XLimitOffset = XLimitOffset + (e.X + compensatingXOffset);

				base.VerticalSizeBarMouseMove(sender, new MouseEventArgs(e.Button, e.Clicks, e.X + compensatingXOffset, e.Y, e.Delta));
			}
		}


		public override void EnableSizeMove(bool enable)
		{
			base.EnableSizeMove(enable);
            // Grays or enables the system menu's Close item by command, matching the SC_CLOSE
            // block in WndProc.
            IntPtr system = Win32.GetSystemMenu(Handle, 0);
			if (enable)
			{
                Win32.EnableMenuItem(system, SC_CLOSE, MF_ENABLED);
			}
			else
			{
                Win32.EnableMenuItem(system, SC_CLOSE, MF_GRAYED);
			}
		}


		/// <summary>
		/// Unlike the base class, a non-activating call does nothing, so the frame is not reordered
		/// against the client's owner window.
		/// </summary>
		public override void BringToTop(bool activate)
		{
			if (activate)
			{
				Activate();
				Focus();
			}
		}


		protected override void OnFormClosing(object sender, CancelEventArgs e)
		{
            // Raises FrameClosing before the base handler cancels the close and hides the frame.
            OnFrameClosing(this, new EventArgs());
			base.OnFormClosing(sender, e);
		}
	}
}
