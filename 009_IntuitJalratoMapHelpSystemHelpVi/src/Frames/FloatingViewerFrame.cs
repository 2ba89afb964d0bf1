/*
 * A help-viewer window that sets up optional skinning when it is built, starting with the minimize
 * box on and the maximize box off. The skin control is created only when skinning is enabled and
 * the skin file exists, and it is handed to SkinLoader only if loading succeeds. ApplySkin later
 * attaches that control to this window's handle. Closing sends a frame-closing notice before the
 * base handling runs.
 */
using System;
using System.Windows.Forms;
using AxXtremeSkinFramework;
using System.ComponentModel;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging;
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Frames
{
	public class FloatingViewerFrame : ViewerFrameBase
	{
        public AxSkinFramework skinFramework;
        public FloatingViewerFrame()
        {
            LoadSkin();
            MaximizeBox = false;
            MinimizeBox = true;
            ShowInTaskbar = true;
            this.Name = "FloatingViewerFrame";
        }

        void LoadSkin()
        {
            HelpLog.LogInfo(" LoadSkin in FloatingViewerFrame");
            if (SkinLoader.IsSkinEnabled())
            {
                string skinPath = SkinLoader.GetSkinPath();
                string skinName = SkinLoader.GetSkinName();

                try
                {
                    // If the path is empty or the file is missing, setup is skipped and
                    // skinFramework stays null, so ApplySkin does nothing.
                    if (!string.IsNullOrEmpty(skinPath) && System.IO.File.Exists(skinPath + "//" + skinName))
                    {
                        SkinLoader.ApplyLicense();
                        skinFramework = new AxSkinFramework();
                        ((ISupportInitialize)skinFramework).BeginInit();
                        Controls.Add(skinFramework);
                        ((ISupportInitialize)skinFramework).EndInit();
                        if (skinFramework.LoadSkin(skinPath, skinName))
                        {
                            SkinLoader.SetSkinFramework(skinFramework);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The error is logged and shown but not rethrown, so the constructor finishes
                    // and the window stays unskinned.
                    HelpLog.LogError("Exception in HelpViewer: Cannot LoadSkin" + e.ToString());
                    MessageBox.Show("Exception in HelpViewer: Cannot LoadSkin" + e.ToString());
                }
            }
        }

        public override void ApplySkin()
        {
            if (SkinLoader.IsSkinEnabled() && skinFramework != null)
            {
                // Reading Handle creates the window handle if it does not exist yet.
                skinFramework.ApplyWindow(Handle.ToInt32());
                skinFramework.AutoApplyNewThreads=true;
                skinFramework.AutoApplyNewWindows = true;
            }
        }

		public override void EnableSizeMove(bool enable)
		{
			if(enable)
			{
				MaximizeBox = true;
				MinimizeBox = true;
			}
			else
			{
				MaximizeBox = false;
				MinimizeBox = false;
			}
		}

		protected override void OnFormClosing(object sender, CancelEventArgs e)
		{
			// Listeners are notified before the base closing logic runs.
			OnFrameClosing(this,new EventArgs() );
			base.OnFormClosing(sender, e);
		}

        protected override void ChangeZOrder()
        {
            uint flags = 0x0001 | 0x0002 | 0x0010; // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE
            // With these flags the window moves to the top of the z-order but keeps its size and
            // position and does not take focus.
            Win32.SetWindowPos(Handle, (IntPtr) 0, 0, 0, 0, 0, flags); // HWND_TOP = 0
        }
	}
}
