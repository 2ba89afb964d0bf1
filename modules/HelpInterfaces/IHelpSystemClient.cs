namespace Intuit.Jalrato.Map.HelpSystem.HelpInterfaces
{
    public enum FrameWindowState
    {
        Normal = 0,
        Maximized = 1,
        Minimized = 2
    }

    /// <summary>
    /// What the program that shows the help viewer is told about the viewer's window.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IHelpSystemClient
    {
        void ViewerClosed();

        void ViewerPositionChanged(int x, int y, int width, int height, FrameWindowState state, bool slide);
    }
}
