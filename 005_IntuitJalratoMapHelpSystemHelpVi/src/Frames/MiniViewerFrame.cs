/*
 * Sets up a compact viewer frame without minimize or maximize buttons that still shows in the
 * taskbar.
 */
using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Frames
{
    public class MiniViewerFrame : ViewerFrameBase
    {
        public MiniViewerFrame()
            : base()
        {
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = true;
            this.Name = "MiniViewerFrame";
        }

        /// <summary>
        /// Passes the flag straight to the base frame, adding no behavior of its own.
        /// </summary>
        public override void EnableSizeMove(bool enable)
        {
            base.EnableSizeMove(enable);
        }
    }
}
