using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.ViewModel
{
    /// <summary>The Help Article window's access to the help web service.</summary>
    public class IntegratedHelpViewModel
    {
        public static readonly IntegratedHelpViewModel Instance = new IntegratedHelpViewModel();

        public IntegratedHelpModel IntegratedHelpModel { get; } = new IntegratedHelpModel();

        /// <summary>Starts fetching the item; false when the address cannot be asked for.</summary>
        public bool FetchHelpItemResult(string url, SearchType type, string urlPosition)
        {
            return IntegratedHelpModel.Fetch(url, type, urlPosition);
        }
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
    /// <summary>
    /// Fetches a help item from the help web service in the background and leaves it in the temp folder
    /// where the Help Article window reads it: a topic as rtldisplay&lt;position&gt;.html in qb_temp.zip, a
    /// community thread as Communitydisplay&lt;position&gt;.html, a troubleshooting article as
    /// display&lt;position&gt;.html. The result is raised on the thread that asked for it.
    /// </summary>
    public class IntegratedHelpModel
    {
        public event GetHelpItemResultEventHandler OnGetHelpItemResults;

        internal bool Fetch(string url, SearchType type, string urlPosition)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri address) || (address.Scheme != Uri.UriSchemeHttp && address.Scheme != Uri.UriSchemeHttps))
                return false;
            SynchronizationContext caller = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(state =>
            {
                string result = null;
                Status status;
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                        result = client.DownloadString(address);
                    status = result.Trim().Length == 0 ? Status.NO_RESULT : Status.SUCCESS;
                    if (status == Status.SUCCESS)
                        Save(result, type, urlPosition);
                }
                catch (WebException e) when (e.Response is HttpWebResponse response && response.StatusCode == HttpStatusCode.NotFound)
                {
                    status = Status.NO_RESULT;
                }
                catch (WebException)
                {
                    status = Status.INTERNET_UNAVAILABLE;
                }
                caller.Post(s => OnGetHelpItemResults?.Invoke(this, new GetHelpItemResultEventArgs(result, status, type, urlPosition)), null);
            });
            return true;
        }

        private static void Save(string content, SearchType type, string urlPosition)
        {
            string temp = Path.GetTempPath();
            if (type == SearchType.TOPIC)
            {
                using (var zip = new ZipOutputStream(File.Create(Path.Combine(temp, "qb_temp.zip"))))
                {
                    zip.PutNextEntry(new ZipEntry("rtldisplay" + urlPosition + ".html"));
                    byte[] bytes = Encoding.UTF8.GetBytes(content);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
            else
            {
                File.WriteAllText(Path.Combine(temp, (type == SearchType.COMMUNITY ? "Communitydisplay" : "display") + urlPosition + ".html"), content);
            }
        }
    }
}
