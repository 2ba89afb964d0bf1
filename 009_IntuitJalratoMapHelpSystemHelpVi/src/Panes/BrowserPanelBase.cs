/*
 * Subclasses of the help viewer's panel, event-argument and frame types under this window's
 * namespace. Only the browser panel adds behaviour.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes
{
    /// <summary>
    /// The help viewer's browser panel; pages in this viewer reach its own script functions.
    /// </summary>
    [System.CLSCompliant(false)]
    public class BrowserPanelBase : HelpViewer.Panes.BrowserPanelBase
    {
        /// <summary>
        /// The base calls this on the first window.external lookup and caches the result for the
        /// panel's life, so every page in the panel shares one instance, even after ClearHistory.
        /// </summary>
        protected override object CreateExternal()
        {
            return new JSCallableLibrary.JSCallableFunctions();
        }
    }

    [System.CLSCompliant(false)]
    public class CustomPanelBase : HelpViewer.Panes.CustomPanelBase
    {
    }

    [System.CLSCompliant(false)]
    public class ForwardOrBackStateChangeEventArgs : HelpViewer.Panes.ForwardOrBackStateChangeEventArgs
    {
        public ForwardOrBackStateChangeEventArgs(SHDocVw.CommandStateChangeConstants whichDirection, bool enableState)
            : base(whichDirection, enableState)
        {
        }
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Frames
{
    public abstract class ViewerFrameBase : HelpViewer.Frames.ViewerFrameBase
    {
    }
}
