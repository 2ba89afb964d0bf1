/*
 * Probes outbound connectivity with short HTTP requests and, separately, relaxes three
 * process-wide browser feature restrictions through a native urlmon call. isInternetAccessible
 * just delegates to the Google probe. The Google and Yahoo probes return true only when a response
 * comes back with status 200, and false on any exception. IsInternetAlive is more lenient: it
 * sorts both returned responses and WebException outcomes through the private status helpers, so
 * some failed requests still count as being online.
 */
using System;
using System.Net;
using System.Windows;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
namespace SetUp.Utils
{
    class InternetConnection
    {

        public static bool isGoogleAccessible()
        {
           

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.google.com");
                // Timeout is in milliseconds, so 5000 bounds the wait in GetResponse to about five
                // seconds. DefaultNetworkCredentials lets an authenticating proxy accept the
                // request with the current user's Windows credentials.
                req.Timeout = 5000;
                req.Credentials = CredentialCache.DefaultNetworkCredentials;
                
                // Error statuses arrive as a WebException, which is caught below, rather than as a
                // response here. So this check only tells 200 apart from other successful codes
                // such as 204, which also yields false.
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            { }
            return false;
        }

        public static bool isInternetAccessible()
        {
            return isGoogleAccessible();
        }

        /// <summary>
        /// Same probe as isGoogleAccessible against a different host, with the same timeout, the
        /// same credentials and the same rule that only 200 counts as reachable.
        /// </summary>
        public static bool isYahooAccessible()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.yahoo.com");
                req.Timeout = 5000;
                req.Credentials = CredentialCache.DefaultNetworkCredentials;

                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                        return true;
                }
            }
            catch (Exception ex)
            { }
            return false;
        }
        /// <summary>
        /// Each call passes false with the process-wide flag, so the change applies to the whole
        /// process and not just one browser control. The three calls are independent of each other.
        /// </summary>
        public static void allowAddonsToRunOnWebBrowserControl()
        {
            const int FEATURE_SAFE_BINDTOOBJECT = 16;
            const int FEATURE_RESTRICT_FILEDOWNLOAD = 12;
            const int FEATURE_ADDON_MANAGEMENT = 13;
            const int SET_FEATURE_ON_PROCESS = 2;

            // FALSE means that the restriction is removed
            // for the current process.
            NativeMethods.CoInternetSetFeatureEnabled(
              FEATURE_SAFE_BINDTOOBJECT,
              SET_FEATURE_ON_PROCESS,
              false);
            NativeMethods.CoInternetSetFeatureEnabled(
              FEATURE_RESTRICT_FILEDOWNLOAD,
              SET_FEATURE_ON_PROCESS,
              false);
            NativeMethods.CoInternetSetFeatureEnabled(
              FEATURE_ADDON_MANAGEMENT,
              SET_FEATURE_ON_PROCESS,
              false);

        }
        /// <summary>
        /// PreserveSig returns the native HRESULT as the Int32 result instead of turning a failure
        /// code into an exception.
        /// </summary>
        internal static class NativeMethods
        {
            
            [DllImport("urlmon.dll")]
            [PreserveSig]
            [SuppressUnmanagedCodeSecurity]
            [SecurityCritical]
            internal static extern Int32 CoInternetSetFeatureEnabled(
              Int32 featureEntry,
              [MarshalAs(UnmanagedType.U4)] int dwFlags,
              bool fEnable);
        }

        /// <summary>
        /// Unlike the other probes, a WebException here is not simply false: its status decides the
        /// result. Exceptions of any other type are not caught and reach the caller.
        /// </summary>
        public static bool IsInternetAlive()
        {
            bool haveInternet = false;
            try
            {

                Uri uri = new Uri("http://www.contoso.com");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Timeout = 5000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // A returned response counts as online only if its code is in the allow list
                    // of the last helper. For example, 200 gives true.
                    haveInternet = DoesResponseStatusCodeIndicateOnlineStatus(response); 
                }
            }
            catch (WebException wex)
            {
                haveInternet = DoesWebExceptionStatusIndicateOnlineStatus(wex);
            }
            return haveInternet;
        }

        //http://stackoverflow.com/questions/3764739/testing-for-an-active-internet-connection-in-c-sharp
        private static bool DoesWebExceptionStatusIndicateOnlineStatus(WebException wex)
        {
            // Statuses that show something on the network answered, even badly, count as online.
            // Name-resolution, connect and timeout failures fall to default and count as offline.
            var status = wex.Status;
            switch (status)
            {
                case WebExceptionStatus.ProtocolError:
                    // ProtocolError means a server sent an error status. That counts as online
                    // unless the status is one of the five codes in the next helper. Example: 404
                    // gives true, while 503 gives false.
                    var response = wex.Response as HttpWebResponse;
                    return DoesResponseStatusCodeExplicitlyIndicateOfflineStatus(response);

                case WebExceptionStatus.Success:
                case WebExceptionStatus.ReceiveFailure:
                case WebExceptionStatus.PipelineFailure:
                case WebExceptionStatus.TrustFailure:
                case WebExceptionStatus.ServerProtocolViolation:
                case WebExceptionStatus.KeepAliveFailure:
                case WebExceptionStatus.Pending:
                case WebExceptionStatus.MessageLengthLimitExceeded:
                case WebExceptionStatus.CacheEntryNotFound:
                case WebExceptionStatus.RequestProhibitedByCachePolicy:
                    return true;

                case WebExceptionStatus.RequestProhibitedByProxy:
                default:
                    return false;
            }
        }

        private static bool DoesResponseStatusCodeExplicitlyIndicateOfflineStatus(HttpWebResponse response)
        {
            // Returns false only for the five listed codes and true for every other code,
            // including 404 and 500. Its result is therefore the online verdict, despite the name.
            var statusCode = response.StatusCode;

            switch (statusCode)
            {
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.GatewayTimeout:
                    return false;

                default:
                    return true;
            }
        }

        private static bool DoesResponseStatusCodeIndicateOnlineStatus(HttpWebResponse response)
        {
            // The first group of codes gives true. The second group has the same effect as
            // default, so any code not in the first group gives false.
            var statusCode = response.StatusCode;

            switch (statusCode)
            {
                case HttpStatusCode.Accepted:
                case HttpStatusCode.Continue:
                case HttpStatusCode.Created:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.OK:
                case HttpStatusCode.ResetContent:
                case HttpStatusCode.PartialContent:
                case HttpStatusCode.Found:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.MultipleChoices:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.SeeOther:
                case HttpStatusCode.TemporaryRedirect:
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    return true;

                case HttpStatusCode.MovedPermanently:
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.NotFound:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.ExpectationFailed:
                case HttpStatusCode.HttpVersionNotSupported:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.PaymentRequired:
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.RequestUriTooLong:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.ServiceUnavailable:
                default:
                    return false;
            }
        }


    }
}
