/*
 * Carries one command state change as two public fields set by the constructor: which navigation
 * command changed and whether it is now enabled.
 */
using System;
using SHDocVw;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    /// <summary>
    /// Summary description for ForwardOrBackStateChangeEventArgs.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ForwardOrBackStateChangeEventArgs : EventArgs
    {
        public CommandStateChangeConstants	mDirection;
        public bool				            mEnable;

        public ForwardOrBackStateChangeEventArgs(CommandStateChangeConstants whichDirection, bool enableState)
        {
            mDirection = whichDirection;
            mEnable = enableState;
        }
    }
}
