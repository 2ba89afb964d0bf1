using System;
using System.Xml.Linq;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Represents individual recommendation source parameter
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Name and Source of individual Parameter
        /// </summary>
        public string Name { get; private set; }
        public string Source { get; private set; }

        public Parameter(string name, string source)
        {
            CommonUtils.EnsureNotNull(name, "Name");
            CommonUtils.EnsureNotNull(source, "Source");
            Name = name;
            Source = source;
        }

        /// <summary>
        /// Converter to transfrom xml serialized doc back to Parameter object 
        /// </summary>
        /// <param name="xElement">xml serialized Parameter object</param>
        /// <returns></returns>
        public static Parameter FromXElement(XElement xElement)
        {
            // Resolves the logger before parsing, so an unregistered ILogger creator fails even
            // for valid input.
            ILogger logger = Factory.GetInstance<ILogger>();
            Parameter parameter = null;
            try
            {
                string name = GetStringValueOfAttribute(xElement, "Name");
                string source = GetStringValueOfAttribute(xElement, "Source");
                // Throws when Name or Source is missing. The catch below turns that into a null
                // return.
                parameter = new Parameter(name, source);                
            }
            catch(Exception ex)
            {
                // The message has no placeholder, so the exception text passed as an argument does
                // not appear in the output.
                logger.LogWarning("AccessPointConfiguration", "Not able to create Parameter", ex.ToString());
            }
            return parameter;
        }

        private static string GetStringValueOfAttribute(XElement xElement, string attributeName)
        {
            return xElement.Attribute(attributeName) == null ? null : xElement.Attribute(attributeName).Value;
        }
    }
}
