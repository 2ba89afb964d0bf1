/*
 * Implements ILogger by writing each message as one console line. All four levels take the same
 * path, and the source argument is not written.
 */
using System;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Logger that writes every message to the console
    /// </summary>
    internal class DebugLogger : ILogger
    {
        #region ILogger Members

        public void LogDebug(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        public void LogInfo(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        public void LogWarning(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        public void LogError(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        #endregion

        private void WriteLog(string source, string message, object[] args)
        {
            string outputMessage = GetLogMessage(source, message, args);
            Console.WriteLine(outputMessage);
        }

        private string GetLogMessage(string source, string message, params object[] args)
        {
            string log = message;
            // Formatting happens only when arguments exist, so messages with literal braces, and
            // calls that pass null, print unchanged. With arguments, "Count:{0}" and 3 give
            // "Count:3".
            if(args != null && args.Length > 0)
            {
                log = string.Format(message, args);
            }

            return log;
        }
    }
}
