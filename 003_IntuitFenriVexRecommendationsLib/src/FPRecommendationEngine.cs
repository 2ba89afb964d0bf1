/*
 * Implements IRecommendationEngine with HTTP POSTs to the fingerprints service. GetRecommendations
 * fills the service URI template with the context id, form-encodes the parameters, sends them
 * through PostToServiceHandler, and turns the reply into FPRecommendation objects. Each
 * recommendation gets a delegate that, on click, posts the same encoded parameters to its feedback
 * URI on a BackgroundWorker. PostToServiceHandler defaults to a blocking HttpWebRequest. Swapping
 * it with SetPostToServiceHandler changes both the recommendation calls and the feedback calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using Intuit.FenriVex.RecommendationsLib.Consumer;
using Intuit.FenriVex.RecommendationsLib.Interfaces;
using System.ComponentModel;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Implementation of IRecommendationEngine that queries fingerprints service
    /// </summary>
    public class FPRecommendationEngine : IRecommendationEngine
    {
        private string fingerPrintsServiceUri;
        private TimeSpan fingerPrintsServiceTimeout;
        private ILogger logger;
        /// <summary>
        /// Takes the URI, a timeout in milliseconds and the request body, and returns the response
        /// text.
        /// </summary>
        private Func<string, int, string, string> PostToServiceHandler;
        /// <summary>
        /// Feedback posts use 30000 milliseconds, independent of the configured service timeout.
        /// </summary>
        private int defaultTimeoutForPostingFeedback = (int)TimeSpan.FromSeconds(30).TotalMilliseconds;

        public EngineThreadSupport ThreadSupport { get { return EngineThreadSupport.BackGround; } }

        #region Constructor
        public FPRecommendationEngine(string fingerPrintsServiceUri, TimeSpan fingerPrintsServiceTimeout)
        {
            CommonUtils.EnsureNotNull(fingerPrintsServiceUri, "FingerPrintsServiceUri");
            CommonUtils.EnsureNotNull(fingerPrintsServiceTimeout, "FingerPrintsServiceTimeout");
            this.fingerPrintsServiceUri = fingerPrintsServiceUri;
            this.fingerPrintsServiceTimeout = fingerPrintsServiceTimeout;
            logger = Factory.GetInstance<ILogger>();
            PostToServiceHandler = PostToServiceHandlerDefault;
        }

        public void SetPostToServiceHandler(Func<string, int, string, string> postToServiceHandler)
        {
            PostToServiceHandler = postToServiceHandler;
        }

        #endregion

        #region IRecommendationEngine methods

        public virtual ProviderStatus GetRecommendations(string recommendationContextId, IDictionary<string,string> reParameters, out IList<Recommendation> recommendations)
        {
            // Invalidate the current contents
            ProviderStatus result = ProviderStatus.InvalidProviderStatus;
            // The out value stays null on failure, so callers must check the returned status
            // before reading it.
            recommendations = null;
            // The null check and URI formatting run before the try, so their exceptions reach the
            // caller instead of producing Failed.
            CommonUtils.EnsureNotNull(recommendationContextId, "RecommendationContextId");
            // Calculate the service URI
            string serviceUri = GetServiceUri(recommendationContextId);          
            // Get the server timeout in milliseconds
            int serviceTimeout = (int)fingerPrintsServiceTimeout.TotalMilliseconds;
            // Any failure from encoding, the HTTP call or XML parsing becomes
            // ProviderStatus.Failed and is logged, not thrown.
            try
            {
                string postContent = ConvertDictionaryToPostContent(reParameters);
                // Update the recommendations
                string response = PostToServiceHandler(serviceUri, serviceTimeout, postContent);
                // Passing postContent lets each recommendation's feedback post resend exactly the
                // parameters that produced it.
                recommendations = ConvertToRecommendations(response, postContent);
                result = ProviderStatus.Succeeded;
                logger.LogInfo("FPRecommendationEngine", "Number of Recommendations received from FingerPrints :{0}", recommendations.Count.ToString());
            }
            catch(Exception ex)
            {
                result = ProviderStatus.Failed;
                logger.LogError("FPRecommendationEngine", "Error : Error in getting Recommendations from FingerPrints; Exception:{0}", ex.ToString());
            }
            return result;
        }
        #endregion
        #region Private Implementation methods

        private string GetServiceUri(string recommendationContextId)
        {
            // The configured URI is a format string. A template ending in "/{0}" with context
            // "26.2110" gives a URI ending in "/26.2110". A template without {0} ignores the id.
            string serviceUri = string.Format(this.fingerPrintsServiceUri, recommendationContextId);
            return serviceUri;
        }

        private void PostFeedbackAsync(string feedbackUri, string postContent)
        {
            try
            {
                // Set up the background worker
                var postFeedback = new BackgroundWorker();
                postFeedback.DoWork += (sender, args) => {PostFeedback(feedbackUri, postContent);};
                // DoWork runs on a thread-pool thread, so the click returns at once and feedback
                // errors never reach the clicker; PostFeedback logs them instead.
                postFeedback.RunWorkerAsync();
            }
            catch(Exception ex)
            {
                logger.LogError("FPRecommendationEngine", "Error in creating BackgroundWorker; Exception:{0}", ex.ToString());
            }
        }
        
        private void PostFeedback(string feedbackUri, string postContent)
        {
            try
            {
                // Post to server
                logger.LogInfo("FPRecommendationEngine", "Posting feedback URI starts...", null);
                PostToServiceHandler(feedbackUri, this.defaultTimeoutForPostingFeedback, postContent);
                logger.LogInfo("FPRecommendationEngine", "Posting feedback URI end.", null);
            }
            catch (Exception ex)
            {      
                logger.LogError("FPRecommendationEngine", "Error Posting feedback URI; Exception:{0}", ex.ToString());
            }
        }
        
        private string PostToServiceHandlerDefault(string serviceUri, int timeout, string postContent)
        {
            string result = null;
            // Get the request object
            var httpWebRequest = WebRequest.Create(serviceUri) as HttpWebRequest;
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            // Timeout is in milliseconds and covers both obtaining the request stream and waiting
            // for the response.
            httpWebRequest.Timeout = timeout;
            // Prepare request
            using(var requeststream = httpWebRequest.GetRequestStream())
            {
                byte[] buffer = Encoding.UTF8.GetBytes(postContent);
                requeststream.Write(buffer, 0, buffer.Length);
            }
            // Get response
            using (var response = httpWebRequest.GetResponse())
            {
                // GetResponse above throws WebException on a non-success status, so this line runs
                // only when a reply came back.
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    result = reader.ReadToEnd();
                }
            }
            return result;
        }

        private IList<Recommendation> ConvertToRecommendations(string response, string postContent)
        {
            // Transform the xml to recommendations
            var recommendations = FPRecommendation.FromXml(response);
            foreach (var recommendation in recommendations)
            {
                var fpRecommenmdation = recommendation as FPRecommendation;
                if (fpRecommenmdation != null)
                {
                    // Every recommendation from one call shares the captured postContent, and each
                    // lambda keeps a reference to this engine.
                    fpRecommenmdation.SetFeedbackDelegate(uri => this.PostFeedbackAsync(uri, postContent));
                }
            }
            return recommendations;
        }

        /// <summary>
        /// These five characters are reserved by RFC 3986. They are percent-encoded after
        /// Uri.EscapeDataString in case it left them as they were.
        /// </summary>
        private static readonly string[] UriRfc3986CharsToEscape = new[] { "!", "*", "'", "(", ")" };

        private static string ConvertDictionaryToPostContent(IDictionary<string, string> postParameters)
        {
            if (postParameters == null || postParameters.Count == 0)
            {
                return string.Empty;
            }
            var post = new StringBuilder();
            foreach (var post_param in postParameters)
            {
                // Each pair becomes key=value&, in the dictionary's enumeration order. For
                // example, { Topic: "a b", Role: "x(1)" } becomes "Topic=a%20b&Role=x%281%29".
                post.AppendFormat("{0}={1}&", EscapeDataString(post_param.Key), EscapeDataString(post_param.Value));
            }
            // Only the trailing separator is trimmed, because escaped values can hold "%26" but
            // never a raw '&'.
            return post.ToString().TrimEnd(new char[] { '&' });
        }
        private static string EscapeDataString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // A null or empty value yields "Key=", so the key is still sent.
                return string.Empty;
            }
            // Start with Uri.EscapeDataString
            StringBuilder encodedString = new StringBuilder(Uri.EscapeDataString(value));
            for (int pos = 0; pos < FPRecommendationEngine.UriRfc3986CharsToEscape.Length; pos++)
            {
                // Replacing after escaping cannot double-encode, because these characters never
                // appear inside a %XX sequence. Uri.HexEscape turns "!" into "%21".
                encodedString.Replace(UriRfc3986CharsToEscape[pos], Uri.HexEscape(UriRfc3986CharsToEscape[pos][0]));
            }
            return encodedString.ToString();
        }
        #endregion

    }    
}
