using System;
using System.ComponentModel;
using System.Windows.Forms;
using AxXtremeSkinFramework;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames
{
	/// <summary>
	/// Top-level viewer window that shows in the taskbar, can be minimized and maximized, and hosts
	/// the skin framework control when skinning is enabled.
	/// </summary>
	public class FloatingViewerFrame : Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames.ViewerFrameBase
	{
        public AxSkinFramework skinFramework;

        public FloatingViewerFrame()
		{
            MaximizeBox = true;
            MinimizeBox = true;
            ShowInTaskbar = true;
            Name = "FloatingViewerFrame";

            // Load the skin.
            // We do this in the constructor so that any other SkinFramework object declared
            // after this in the Control Collection of the FloatingViewerFrame Control (form) is
            // of the same Skin. The condition is that those controls (in a separate file) have
            // skinFramework variables (AxSkinFramework) of the same type (name) as the object (skinFramework)
            // with which we load the skin.
            LoadSkin();
		}


        /// <summary>
        /// Loads the SkinFramework DLL.
        /// </summary>
        private void LoadSkin()
        {
            HelpLog.LogInfo("LoadSkin in FloatingViewerFrame");
            
            if (SkinLoader.IsSkinEnabled())
            {
                String skinDir = SkinLoader.GetSkinPath();
                String skinName = SkinLoader.GetSkinName();
                try
                {
                    // The skin file path is the directory, then "//", then the name. The control
                    // is created only when that file exists; otherwise skinFramework stays null
                    // and ApplySkin does nothing.
                    if (!String.IsNullOrEmpty(skinDir) && System.IO.File.Exists(skinDir + @"//" + skinName))
                    {
                        SkinLoader.ApplyLicense();
                        // ApplyLicense runs before the control is created. The control is added to
                        // the form inside BeginInit/EndInit before LoadSkin is called on it.
                        skinFramework = new AxSkinFramework();
                        ((System.ComponentModel.ISupportInitialize)(this.skinFramework)).BeginInit();
                        // Add the skin framework to the form
                        this.Controls.Add(this.skinFramework);
                        ((System.ComponentModel.ISupportInitialize)(this.skinFramework)).EndInit();
                        if (skinFramework.LoadSkin(skinDir, skinName))
                        {
                            // Only a successful load is registered with SkinLoader. On false the
                            // control stays on the form but is not shared.
                            SkinLoader.SetSkinFramework(skinFramework);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and shown to the user but not rethrown, so construction
                    // still completes without a skin.
                    HelpLog.LogError("Exception in HelpViewer: Cannot LoadSkin" + ex.ToString());
                    MessageBox.Show("Failed to LoadSkin." + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Apply Skin if Skin is enabled.
        /// </summary>
        public override void ApplySkin()
        {
            // Needs both the setting and a created control. Reading Handle creates the window
            // handle if it does not exist yet.
            if (SkinLoader.IsSkinEnabled() && skinFramework != null)
            {
                HelpLog.LogInfo("ApplySkin:Skin is enabled. Applying now.");
                skinFramework.ApplyWindow(Handle.ToInt32());
                // From here on, windows and threads created later are skinned automatically.
                skinFramework.AutoApplyNewThreads = true;
                skinFramework.AutoApplyNewWindows = true;
            }
        }


        /// <summary>
        /// This function enables resizing of the window
        /// </summary>
        /// <param name="enable">bool indicating if the resize should be enalbed</param>
        public override void EnableSizeMove(bool enable)
        {
            if (enable)
            {
                MaximizeBox = true;
                MinimizeBox = true;
            }
            else
            {
                MaximizeBox = false;
                MinimizeBox = false;
            }
            // Only the caption buttons are toggled here; everything else is left to the base
            // implementation.
            base.EnableSizeMove(enable);
        }

        /// <summary>
        /// Raises the FormClosing event, notifies viewer engine that floating viewer has closed
        /// </summary>
        /// <param name="e"><see cref="System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnFormClosing(object sender, CancelEventArgs e)
        {
            // Listeners get the frame-closing notice before the base handling runs, even if the
            // close is later cancelled through e.
            OnFrameClosing(this, new EventArgs());
            base.OnFormClosing(sender,e);	            
        }


        /// <summary>
        /// Moves the window to the top of the z order without activating it
        /// </summary>
        protected override void ChangeZOrder()
        {
            // NOSIZE and NOMOVE make the zero position and size ignored, and NOACTIVATE leaves
            // focus where it is. IntPtr.Zero as the insert-after handle is HWND_TOP.
            uint flags = Win32.SWP_NOSIZE | Win32.SWP_NOMOVE | Win32.SWP_NOACTIVATE;
            Win32.SetWindowPos(this.Handle, IntPtr.Zero, 0, 0, 0, 0, flags);

        }
	}
}
