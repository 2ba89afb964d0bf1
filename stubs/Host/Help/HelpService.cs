// Stand-in for the help web service that the Help Article window fetches federated, community and
// troubleshooting articles from. It listens on this machine (127.0.0.1, a free port) and answers
// GET /<path> with the file data/help/service/<path>, or 404 when there is none.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Host.Help
{
    public sealed class HelpService : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly string mFolder;

        public HelpService(string folder)
        {
            mFolder = folder;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            mListener.Prefixes.Add(BaseUrl);
            LocalHttp.Serve(mListener, Reply);
        }

        public string BaseUrl { get; }

        private void Reply(HttpListenerContext context, string request)
        {
            string path = Path.Combine(mFolder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
            using (HttpListenerResponse response = context.Response)
            {
                if (!Path.GetFullPath(path).StartsWith(Path.GetFullPath(mFolder)) || !File.Exists(path))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] body = File.ReadAllBytes(path);
                response.ContentType = path.EndsWith(".json") ? "application/json" : "text/html; charset=utf-8";
                response.OutputStream.Write(body, 0, body.Length);
            }
        }

        public void Dispose()
        {
            mListener.Close();
        }
    }
}
