/*
 * Panel that draws double-buffered and repaints entirely whenever its size changes.
 */
using System.Windows.Forms;

namespace PelbeTec
{
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        { 
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }
    }
}
