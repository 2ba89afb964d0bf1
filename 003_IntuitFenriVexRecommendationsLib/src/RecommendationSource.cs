using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Represents individual recommendation source and their parameters
    /// </summary>
    public class RecommendationSource
    {
        /// <summary>
        /// Id of recommendation source, Context, Name
        /// </summary>
        public string Id { get; private set; }
        /// <summary>
        /// This is the Name attribute, which selects the engine creator registered in Factory.
        /// </summary>
        public string RecommendationSourceName { get; private set; }
        /// <summary>
        /// Parameters for recommendation source
        /// </summary>
        public IList<Parameter> ParameterIdentifiers { get; private set; }

        public RecommendationSource(string id, string recommendationSourceName, IList<Parameter> parameterIdentifiers)
        {
            CommonUtils.EnsureNotNull(id, "Id");
            CommonUtils.EnsureNotNull(recommendationSourceName, "RecommendationSourceName");
            
            Id = id;
            // Stored without a null check. FromXElement always passes a list, which may be empty.
            ParameterIdentifiers = parameterIdentifiers;
            RecommendationSourceName = recommendationSourceName;
        }
        /// <summary>
        /// Converter to transfrom xml serialized doc back to RecommendationSource object 
        /// </summary>
        /// <param name="xElement">xml serialized RecommendationSource object</param>
        /// <returns></returns>
        public static RecommendationSource FromXElement(XElement xElement)
        {
            RecommendationSource recommendationSource = null;            
            // Throws NullReferenceException when the Context child is missing, because Attribute
            // is called on null.
            string id = GetStringValueOfAttribute(xElement.Element("Context"), "Id");
            string recommendationSourceName = GetStringValueOfAttribute(xElement, "Name");
            // A Parameter that fails to parse is logged and dropped, like a bad source or access point.
            List<Parameter> parameterIdentifiers = xElement.Descendants("Parameter").Select(param => (Parameter.FromXElement(param))).Where(p => p != null).ToList();            
            recommendationSource = new RecommendationSource(id, recommendationSourceName, parameterIdentifiers);
            return recommendationSource;
        }

        private static string GetStringValueOfAttribute(XElement xElement, string attributeName)
        {
            return xElement.Attribute(attributeName) == null ? null : xElement.Attribute(attributeName).Value;
        }
    }
}
