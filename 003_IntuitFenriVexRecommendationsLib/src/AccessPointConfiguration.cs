using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Library's internal representation of particular acess point configuration
    /// </summary>
    /// <example>
    /// &lt;AccessPointConfiguration AccessPointId="21"&gt; 
    ///	&lt;RecommendationSource Id="26" Name="FingerPrints"&gt;
    /// &lt;Context Id="26.2110"/&gt;
    /// &lt;Parameter Name="Topic" Source="resource.properties"/&gt;
    /// &lt;Parameter Name="Role" Source="DataExtBroker.JobRole"/&gt;
    /// &lt;Parameter Name="Edition" Source="resource.properties"/&gt;
    /// &lt;/RecommendationSource&gt;
    /// &lt;/AccessPointConfiguration&gt;
    /// </example>
    public class AccessPointConfiguration
    {
        /// <summary>
        /// Access point id, the Recommendation sources, the parameters for these sources
        /// </summary>
        public string AccessPointId { get; private set; }
        /// <summary>
        /// The constructor guarantees this is non-null and has at least one entry.
        /// </summary>
        public IList<RecommendationSource> RecommendationSources { get; private set; }

        #region Contstructor
        public AccessPointConfiguration(string accessPointId, IList<RecommendationSource> recommendationSources)
        {
            // Sanity checks
            CommonUtils.EnsureNotNull(accessPointId, "AccessPointId");
            EnsureNoSource(recommendationSources, "RecommendationSources");

            AccessPointId = accessPointId;
            RecommendationSources = recommendationSources;
        }
        #endregion

        #region Deserialize
        /// <summary>
        /// Converter to transfrom xml serialized doc back to list of access point configurations 
        /// </summary>
        /// <param name="serializedAPConfigList"></param>
        /// <returns>AccessPointConfiguration</returns>
        public static IList<AccessPointConfiguration> FromXElementToAccessPointList(XElement serializedAPConfigList)
        {
            // Descendants searches at any depth, so nested AccessPointConfiguration elements are
            // picked up too. An invalid entry throws out of this whole call instead of being
            // filtered, because FromXElement never returns null.
            IList<AccessPointConfiguration> accessPoints = serializedAPConfigList.Descendants("AccessPointConfiguration")
                .Select(apConfig => (AccessPointConfiguration.FromXElement(apConfig))).Where(r => r != null).ToList();
            return accessPoints;
        }

        private static AccessPointConfiguration FromXElement(XElement xElement)
        {
            AccessPointConfiguration apConfig = null;
            // A missing AccessPointId attribute gives null, which the constructor rejects.
            string apId = GetStringValueOfAttribute(xElement, "AccessPointId");
            IList<RecommendationSource> recommendationSources = null;
            // Deserialize recommendation sources
            recommendationSources = xElement.Descendants("RecommendationSource")
                .Select(recSouce => (RecommendationSource.FromXElement(recSouce))).Where(r => r != null).ToList();            
            // Throws if no RecommendationSource was found, so a configuration without sources
            // stops the whole load.
            apConfig = new AccessPointConfiguration(apId, recommendationSources);
            return apConfig;
        }

        private static string GetStringValueOfAttribute(XElement xElement, string attributeName)
        {
            return xElement.Attribute(attributeName) == null ? null : xElement.Attribute(attributeName).Value;
        }
        #endregion

        #region Helper methods

        private void EnsureNoSource(IList<RecommendationSource> recommendationSources, string parameterName)
        {
            if (recommendationSources == null)
            {
                throw new ArgumentNullException(parameterName);
            }
            // An empty list is rejected like null, with the same exception type.
            if (recommendationSources.Count == 0)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        #endregion
    }
}
