using System.Windows.Forms;

namespace OLB_Workflow
{
    public class DoubleBufferPanel : System.Windows.Forms.Panel
    {
        public DoubleBufferPanel()
            : base()
        {
            // Drawing off screen first cuts flicker when the panel repaints.
            base.DoubleBuffered = true;
            //https://msdn.microsoft.com/en-us/library/system.windows.forms.control.resizeredraw(v=vs.110).aspx
            //For example, it is commonly desirable to have a resizing control redraw itself when it is made larger but just move its existing content over when it is made smaller.
            base.ResizeRedraw = true;
        }
    }
}
