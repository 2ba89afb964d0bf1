// Support for the host's web-service stand-ins: answers the requests that reach a listener on this machine.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Host
{
    public static class LocalHttp
    {
        /// <summary>Starts the listener and answers each request with its body on a background thread, until the listener is closed.</summary>
        public static void Serve(HttpListener listener, Action<HttpListenerContext, string> answer)
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    answer(context, new StreamReader(context.Request.InputStream).ReadToEnd());
                }
            }) { IsBackground = true }.Start();
        }
    }
}
