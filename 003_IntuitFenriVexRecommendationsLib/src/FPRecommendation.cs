/*
 * Builds Recommendation objects from the fingerprints service's XML reply and relays clicks as
 * feedback. FromXml sends every recommendation element, wherever it sits, through FromXElement.
 * FromXElement reads the child values, converts score, takeover and url, and drops any element
 * that fails. A caller then attaches a feedback delegate, which OnClick invokes with the feedback
 * URI as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Intuit.FenriVex.RecommendationsLib.Consumer;
using Intuit.FenriVex.RecommendationsLib.Interfaces;
using System.Globalization;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Library's internal representation of the Recommendation
    /// </summary>
    public class FPRecommendation : Recommendation
    {
        private Action<string> feedbackDelegate;

        public override void OnClick()
        {
            // A click does nothing unless a feedback URI was parsed and SetFeedbackDelegate has
            // supplied a handler.
            if (FeedbackUri != null && feedbackDelegate != null)
            {
                feedbackDelegate(this.FeedbackUri.ToString());
            }
        }

        public void SetFeedbackDelegate(Action<string> feedbackDelegate)
        {
            this.feedbackDelegate = feedbackDelegate;
        }

        public static IList<Recommendation> FromXml(string serializedRecommendationList)
        {
            // Malformed XML throws from Parse here; only errors inside single elements are caught
            // below.
            var recommendations = XDocument.Parse(serializedRecommendationList);
            var result = recommendations.Descendants("recommendation")
                .Select(recommendation => (FPRecommendation.FromXElement(recommendation))).Where(r => r != null).ToList();
            return result;
        }

        private static Recommendation FromXElement (XElement xElement)
        {
            ILogger logger = Factory.GetInstance<ILogger>();
            Recommendation recommendation = null;
            try
            {
                string id = CommonUtils.GetStringValueOfChildElement(xElement, "id");
                string action = CommonUtils.GetStringValueOfChildElement(xElement, "action");
                string content = CommonUtils.GetStringValueOfChildElement(xElement, "content");
                string creative = CommonUtils.GetStringValueOfChildElement(xElement, "creative");
                string product = CommonUtils.GetStringValueOfChildElement(xElement, "product");
                float score = FloatFromChildElement(xElement, "score", 0.0f);
                bool takeover = BoolFromChildElement(xElement, "takeover", false);
                string uri = CommonUtils.GetStringValueOfChildElement(xElement, "url");
                Uri feedbackUri = null;
                // A missing or blank url leaves FeedbackUri null. A relative one such as "/fb"
                // makes the Uri constructor throw, and the catch below drops the whole
                // recommendation.
                if (!string.IsNullOrWhiteSpace(uri))
                {
                    feedbackUri = new Uri(uri);
                }
                recommendation = new FPRecommendation(id, action, content, creative, product, score, takeover, feedbackUri);
            }
            catch (Exception ex)
            {
                // The null return is filtered out in FromXml, so one bad element does not stop the
                // others.
                logger.LogError("Recommendation", "Error during creating Recommendation :{0}", ex.ToString());
            }
            return recommendation;
        }

        public FPRecommendation(string id, string action, string content, string creative)
        {
            // Only id, action and content are checked; creative may be null.
            CommonUtils.EnsureNotNull(id, "id");
            CommonUtils.EnsureNotNull(action, "action");
            CommonUtils.EnsureNotNull(content, "content");

            Id = id;
            Action = action;
            Content = content;
            Creative = creative;
            Score = 0;
            Takeover = false;
            ImagePath = Creative;
        }

        public FPRecommendation(string id, string action, string content, string creative, string product,
            float score, bool takeover, Uri feedbackUri)
            : this(id, action, content, creative)
        {
            Product = product;
            Score = score;
            Takeover = takeover;
            FeedbackUri = feedbackUri;
            ToolTip = Product;
            // Visibility holds Takeover as text, "True" or "False", and ToolTip repeats Product.
            Visibility = Takeover.ToString();
        }

        private static float FloatFromChildElement(XElement recommendation, 
            string childElementName, float defaultValue)
        {
            var strValue = CommonUtils.GetStringValueOfChildElement(recommendation, childElementName);
            var retValue = defaultValue;
            if (!string.IsNullOrEmpty(strValue))
            {
                // On failure TryParse writes 0 into retValue. The only caller also passes 0 as the
                // default, so "abc" and a missing score both give 0. "0.75" gives 0.75 whatever
                // the machine's culture.
                float.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out retValue);
            }
            return retValue;
        }

        private static bool BoolFromChildElement(XElement recommendation, 
            string childElementName, bool defaultValue)
        {
            var strValue = CommonUtils.GetStringValueOfChildElement(recommendation, childElementName);
            var retValue = defaultValue;
            if (!string.IsNullOrEmpty(strValue))
            {
                // A failed parse leaves false, which matches the caller's default. Parsing ignores
                // case, so "TRUE" gives true but "1" gives false.
                bool.TryParse(strValue, out retValue);
            }
            return retValue;
        }
    }
}
