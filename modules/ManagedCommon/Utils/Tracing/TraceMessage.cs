namespace ManagedCommon.Utils.Tracing
{
    using System.Diagnostics;

    /// <summary>
    /// The common trace writer every part logs through.
    /// </summary>
    public static class TraceMessage
    {
        public static void Error(string message)
        {
            Trace.TraceError(message);
        }

        public static void Warning(string message)
        {
            Trace.TraceWarning(message);
        }
    }
}
