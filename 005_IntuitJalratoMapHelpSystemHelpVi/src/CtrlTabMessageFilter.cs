using System;
using System.Windows.Forms;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Support;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer
{
    /// <summary>
    /// Class to handle Windows Messages to all controls in the Viewer
    /// Used to capture the Ctrl+Tab key combination
    /// </summary>
    class CtrlTabMessageFilter : System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// The event is static, so every filter instance raises it for the same subscribers, and
        /// handlers stay attached until they are explicitly removed.
        /// </summary>
        public static event CtrlTabEventHandler OnCtrlTabPressed;
        public delegate void CtrlTabEventHandler(object sender, EventArgs e);

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            // Only the key-down message for Tab is inspected here, and Control is then read from
            // the keyboard state rather than from the message itself.
            if (m.Msg == (int)WindowsMessages.WM_KEYDOWN && (int)m.WParam == (int)VirtualKeyCode.TAB)
            {
                Byte[] pstate = new Byte[256];

                Win32.GetKeyboardState(pstate);

                // The high bit (0x80) of a key's state byte is set while that key is held down.
                bool CTRL_key = (pstate[(int)VirtualKeyCode.CONTROL] & 0x80) == 0 ? false : true;

                if (CTRL_key)
                {
                    if (OnCtrlTabPressed != null)
                    {
                        // If there is something that has registered for this event,
                        // call all its delegate methods to transfer execution to those callback functions (applications).
                        OnCtrlTabPressed(this, new EventArgs());
                    }

                    // Returning true consumes Ctrl+Tab even when no one has subscribed, so no
                    // control receives it.
                    return true;
                }
            }

            // Any other message, including Tab without Control, is passed on unchanged.
            return false;
        }

        #endregion
    }

    
}
