// Stand-in for the recommendations web service ("FingerPrints") that the program posts to. It listens on
// 127.0.0.1 at the address of the program's setting, answers each request for a context with the
// recommendations of its own data file whose conditions the posted parameters meet, and records the
// click feedback posted back to an item's URL.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace Host.Recommendations
{
    public sealed class FingerPrintsService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly XDocument data;
        private readonly string prefix;

        /// <summary>Each feedback post as "path body".</summary>
        public BlockingCollection<string> Feedback { get; } = new BlockingCollection<string>();

        public FingerPrintsService(string serviceUri, string dataFile)
        {
            data = XDocument.Load(dataFile);
            prefix = new Uri(string.Format(serviceUri, "")).GetLeftPart(UriPartial.Authority) + "/";
            listener.Prefixes.Add(prefix);
            LocalHttp.Serve(listener, Reply);
        }

        private void Reply(HttpListenerContext context, string body)
        {
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            bool feedback = path.Length == 2 && path[0] == "feedback";
            byte[] bytes = Encoding.UTF8.GetBytes(feedback ? "" : Answer(path.Last(), HttpUtility.ParseQueryString(body)).ToString());
            context.Response.ContentType = "text/xml";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            if (feedback)
                Feedback.Add(context.Request.Url.AbsolutePath + " " + body);
        }

        // The recommendations for the context whose "When" conditions (Name=Value;...) the parameters meet.
        private XElement Answer(string contextId, System.Collections.Specialized.NameValueCollection parameters)
        {
            var items = data.Root.Elements("Recommendation")
                .Where(r => (string)r.Attribute("Context") == contextId)
                .Where(r => ((string)r.Attribute("When") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .All(condition => parameters[condition.Split('=')[0]] == condition.Split('=')[1]))
                .Select(r => new XElement("recommendation", r.Elements(), new XElement("url", prefix + "feedback/" + (string)r.Element("id"))));
            return new XElement("recommendations", items);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
