using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer
{
    /// <summary>
    /// Class to handle Windows Messages to all controls in the Viewer
    /// Used to swallow drag query messages
    /// </summary>
    class CustomMessageFilter : System.Windows.Forms.IMessageFilter
    {
        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            // Messages with id 0x201A are consumed before any control sees them, and all other
            // messages are passed on.
            if (m.Msg == 0x201A)
            {
                return true;
            }
          
            return false;
        }

        #endregion
    }
}
