/*
 * Turns an XML access point list into a lookup of AccessPointConfiguration by AccessPointId, plus
 * the timeout for calls to the fingerprints service. FromXml parses the text and reads the
 * optional FingerPrintsRequestTimeOutInSec child of the AccessPoints root. It then hands the same
 * root to AccessPointConfiguration to build the entries. Only FromXml loads anything, so an
 * instance made with the public constructor stays empty and keeps a zero timeout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Library's internal representation of the access point collection 
    /// <see cref="AccessPointConfiguration"/>
    /// </summary>
    public class AccessPointCollection
    {
        /// <summary>
        /// Keyed with OrdinalIgnoreCase, so "ap1" and "AP1" name the same entry.
        /// </summary>
        private Dictionary<string, AccessPointConfiguration> accessPoints;

        /// <summary>
        /// Default timeout for the call to the fingerprints service
        /// </summary>
        private static readonly TimeSpan DefaultFingerprintServerTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Timeout for the call to the fingerprints service.
        /// </summary>
        public TimeSpan FingerprintServerTimeout { get; private set; }

        public static AccessPointCollection FromXml(string accessPointConfigurationList)
        {
            AccessPointCollection instance = new AccessPointCollection();
            instance.LoadAccessPoints(accessPointConfigurationList);
            return instance;
        }

        #region Constructor/Init
        public AccessPointCollection()
        {
            accessPoints = new Dictionary<string, AccessPointConfiguration>(StringComparer.OrdinalIgnoreCase);
        }

        public AccessPointConfiguration GetAccessPointById(string accessPointId)
        {
            // An id that was not loaded throws KeyNotFoundException instead of returning null.
            return accessPoints[accessPointId];
        }

        public int GetNoOfAccessPoints()
        {
            return accessPoints.Count;
        }

        private void LoadAccessPoints(string accessPointConfigurationList)
        {
            XDocument apConfigurations = XDocument.Parse(accessPointConfigurationList);
            this.FingerprintServerTimeout = GetValueOfChildElement(apConfigurations.Element("AccessPoints"),
                "FingerPrintsRequestTimeOutInSec", DefaultFingerprintServerTimeout,
                (str) => { return TimeSpan.FromSeconds(int.Parse(str, CultureInfo.InvariantCulture)); });
            // An access point with no recommendation sources makes the AccessPointConfiguration
            // constructor throw. Nothing here catches that, so FromXml fails as a whole.
            var serializedAccessPoints = AccessPointConfiguration.FromXElementToAccessPointList(apConfigurations.Element("AccessPoints"));
            for (int idx = 0; idx < serializedAccessPoints.Count; idx++)
            {
                // This assigns through the indexer rather than calling Add. A repeated id,
                // compared ignoring case, replaces the earlier entry, so the count can be lower
                // than the number of elements.
                accessPoints[serializedAccessPoints[idx].AccessPointId] = serializedAccessPoints[idx];
            }
        }

        private T GetValueOfChildElement<T>(XElement parent, string childElementName, T defaultValue, Func<string, T> converter)
        {
            string childElementValue = CommonUtils.GetStringValueOfChildElement(parent, childElementName);
            // A missing or empty element returns the default before any logger is fetched.
            if (string.IsNullOrEmpty(childElementValue))
            {
                return defaultValue;
            }
            T localValue = defaultValue;
            ILogger logger = Factory.GetInstance<ILogger>();
            try
            {
                T sourceValue = converter(childElementValue);
                localValue = sourceValue;
            }
            catch (Exception ex)
            {
                // A value that fails conversion is logged as a warning and the default is kept.
                // For the timeout, "abc" gives 5 seconds and "10" gives 10 seconds.
                logger.LogWarning("AccessPointColection", "An error occurred while reading value for element:{0}; Defaulting to {1}; Error:{2}", childElementName, defaultValue, ex.ToString());
            }
            return localValue;
        }

        #endregion
    }
}
