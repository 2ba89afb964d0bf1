using System;
using System.Xml.Linq;

namespace Intuit.FenriVex.RecommendationsLib
{
    internal class CommonUtils
    {
        /// <summary>
        /// Ensures whether a input id exists.
        /// </summary>
        /// <param name="id">id of the parent element.</param>
        /// <param name="parameterName">parameter name.</param>
        /// <exception cref="ArgumentNullException">ArgumentNullException will be thrown when id is empty.</exception>
        public static void EnsureNotNull(string id, string parameterName)
        {
            // Whitespace-only ids are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Gets the string value of the child element.
        /// </summary>
        /// <param name="parent">The parent document.</param>
        /// <param name="childElementName">Name of the child element.</param>
        /// <returns></returns>
        /// <value>
        /// returns string value of element else returns null
        /// </value>
        public static string GetStringValueOfChildElement(XElement parent, string childElementName)
        {
            // Returns null rather than throwing when the child element is absent; the first
            // matching child is used.
            return parent.Element(childElementName) == null ? null : parent.Element(childElementName).Value;
        }

        /// <summary>
        /// Ensures whether a input object is not null.
        /// </summary>
        /// <typeparam name="T">the type of the object</typeparam>
        /// <param name="obj">name of the object.</param>
        /// <param name="objName">name of the string.</param>
        /// <exception cref="ArgumentNullException">ArgumentNullException will be thrown when id is empty.</exception>
        public static void EnsureNotNull<T>(T obj, string objName)
        {
            // For value types this is never true, so the check only has effect for reference and
            // nullable types.
            if (obj == null)
            {
                throw new ArgumentNullException(objName);
            }
        }
    }
}
