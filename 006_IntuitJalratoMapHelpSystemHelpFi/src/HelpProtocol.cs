using System;
using System.IO;
using UrlMon;

namespace Intuit.Jalrato.Map.HelpSystem.HelpFileSystem
{
    /// <summary>
    /// The browser's handler of intu-help-qb7: addresses: it serves a topic out of its content package
    /// and the support files that a topic names as intuithelpresource:// out of theirs.
    /// </summary>
    public class HelpProtocol : IInternetProtocol, IInternetProtocolInfo
    {
        /// <summary>Registers the handler with the browser; later calls do nothing.</summary>
        public static void Register()
        {
            if (InternetSession.HandlerFor(HelpSystemURL.GetProtocolName() + ":") == null)
                InternetSession.RegisterNameSpace(new HelpProtocol(), HelpSystemURL.GetProtocolName());
        }

        public Stream Start(string url, out string mimeType)
        {
            return new HelpSystemURL(url).GetStreamToContent(out mimeType);
        }

        public string CombineUrl(string baseUrl, string relativeUrl)
        {
            int reference = baseUrl.IndexOf("&fileref=", StringComparison.OrdinalIgnoreCase);
            if (relativeUrl.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                // Another topic of the same package.
                int topic = baseUrl.IndexOf("::", StringComparison.Ordinal) + 2;
                int query = baseUrl.IndexOf('?');
                return baseUrl.Substring(0, topic) + relativeUrl + (query > topic ? (reference > 0 ? baseUrl.Substring(query, reference - query) : baseUrl.Substring(query)) : "");
            }
            return HelpSystemURL.AppendAsReference(reference > 0 ? baseUrl.Substring(0, reference) : baseUrl, relativeUrl);
        }
    }
}
