// Stand-in for the host's bridge that places a WPF element in a child window of one of its native
// windows (money bar, recommended-products panel), built on WPF's HwndSource.
using System;
using System.Windows;
using System.Windows.Interop;

namespace Intuit.QBWindows
{
    public class QB2WPFBridge
    {
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;
        private readonly HwndSource _source;

        public QB2WPFBridge(IntPtr parent, int x, int y, int width, int height)
        {
            _source = new HwndSource(new HwndSourceParameters("QB2WPFBridge", width, height)
            {
                ParentWindow = parent,
                PositionX = x,
                PositionY = y,
                WindowStyle = WS_CHILD | WS_VISIBLE
            });
        }

        public void Show(UIElement element)
        {
            _source.RootVisual = element;
        }

        public IntPtr GetHostWnd()
        {
            return _source.Handle;
        }
    }
}
