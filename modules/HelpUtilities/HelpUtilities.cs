using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpUtilities
{
    public static class UserMessage
    {
        /// <summary>
        /// The message is logged as an error before the box appears, and MessageBox.Show blocks
        /// until the user closes the box.
        /// </summary>
        public static void ShowWarningBox(string message)
        {
            Logging.HelpLog.LogError(message);
            MessageBox.Show(message, "Help", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging
{
    /// <summary>The help system's log, written to the trace listeners.</summary>
    public static class HelpLog
    {
        public static void LogInfo(string message)
        {
            Trace.WriteLine("Help: " + message);
        }

        /// <summary>
        /// TraceError marks the entry as an error event, so listener filters treat it differently
        /// from LogInfo's untyped WriteLine.
        /// </summary>
        public static void LogError(string message)
        {
            Trace.TraceError("Help: " + message);
        }
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpUtilities.ExceptionHandling
{
    [Serializable]
    public class HelpException : Exception
    {
        public HelpException()
        {
        }

        public HelpException(string message) : base(message)
        {
        }

        public HelpException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// This constructor lets a [Serializable] exception be rebuilt when it is deserialized.
        /// </summary>
        protected HelpException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
