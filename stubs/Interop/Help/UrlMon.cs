// Stand-in for urlmon's asynchronous pluggable protocols (IInternetSession.RegisterNameSpace,
// IInternetProtocol, IInternetProtocolInfo): a program registers a handler for its own URL scheme and
// the browser stand-in (AxSHDocVw.cs) fetches that scheme's pages and support files through it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UrlMon
{
    public interface IInternetProtocol
    {
        /// <summary>Opens the content of the URL; null when there is none.</summary>
        Stream Start(string url, out string mimeType);
    }

    public interface IInternetProtocolInfo
    {
        /// <summary>Joins a URL found in a page to the page's own URL.</summary>
        string CombineUrl(string baseUrl, string relativeUrl);
    }

    public static class InternetSession
    {
        private static readonly Dictionary<string, IInternetProtocol> sHandlers = new Dictionary<string, IInternetProtocol>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterNameSpace(IInternetProtocol handler, string scheme)
        {
            lock (sHandlers)
                sHandlers[scheme] = handler;
        }

        public static IInternetProtocol HandlerFor(string url)
        {
            int colon = url == null ? -1 : url.IndexOf(':');
            if (colon <= 1)
                return null;
            lock (sHandlers)
                return sHandlers.TryGetValue(url.Substring(0, colon), out IInternetProtocol handler) ? handler : null;
        }
    }
}
