/*
 * Event data carrying a single ServerModeType value, which the constructor stores in the public
 * serverMode field.
 */
using System;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
    /// <summary>
    /// Summary description for SwitchModeEventArgs.
    /// </summary>
    public class SwitchModeEventArgs : EventArgs
    {
        public Intuit.Jalrato.Map.HelpSystem.HelpSearch.ServerModeType serverMode;

        public SwitchModeEventArgs(ServerModeType mode)
        {
            this.serverMode = mode;
        }
    }
}
