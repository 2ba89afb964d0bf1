using System.Windows.Forms;

namespace OLB_Workflow
{
    /// <summary>
    /// Split container that paints through one buffered path so that resizing the splitter does not
    /// flicker.
    /// </summary>
    public class DoubleBufferSplitContainer : System.Windows.Forms.SplitContainer
    {
        public DoubleBufferSplitContainer()
            : base()
        {

            // These flags only take effect together, since DoubleBuffer needs UserPaint and
            // AllPaintingInWmPaint.
            this.SetStyle(ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.DoubleBuffer, true);
            // Applies the new styles to a handle that may already exist.
            this.UpdateStyles();

            base.DoubleBuffered = true;
            //https://msdn.microsoft.com/en-us/library/system.windows.forms.control.resizeredraw(v=vs.110).aspx
            //For example, it is commonly desirable to have a resizing control redraw itself when it is made larger but just move its existing content over when it is made smaller.
            base.ResizeRedraw = true;
        }
    }
}
