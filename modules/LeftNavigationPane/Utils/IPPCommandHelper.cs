namespace LeftNavigationPane.Utils
{
    using System;

    /// <summary>
    /// Hands an application command (its URL parameters) from the host to the handler the My
    /// Applications pane registers.
    /// </summary>
    public static class IPPCommandHelper
    {
        public static event Action<string> IPPAppCommandHandler;

        public static void InvokeIPPAppCommandHandler(string urlParams)
        {
            IPPAppCommandHandler?.Invoke(urlParams);
        }
    }
}
