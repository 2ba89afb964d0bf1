using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// Base of the viewer's panels: a plain panel that the frame lays out.
    /// </summary>
    [System.CLSCompliant(false)]
    public class CustomPanelBase : UserControl
    {
        public CustomPanelBase()
        {
            this.Dock = DockStyle.Fill;
        }
    }
}
