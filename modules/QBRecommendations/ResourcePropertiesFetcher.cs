/*
 * Fills the parameters whose names the caller already put in the dictionary from
 * resource.properties, which is read again on each call; names the file lacks keep their values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.QBRecommendations
{
    /// <summary>
    /// Fills parameters from the program's resource.properties (Name=Value lines).
    /// </summary>
    internal class ResourcePropertiesFetcher : IParameterFetcher
    {
        internal const string Source = "resource.properties";

        public void GetParameterValues(IDictionary<string, string> parameters)
        {
            // Each line splits at its first '=', so "a=b=c" gives "a" and "b=c"; a name that
            // appears twice makes ToDictionary throw.
            var properties = File.ReadAllLines(Path.Combine(QBRecommendationConfig.DataFolder, Source))
                .Where(line => line.Contains('=') && !line.StartsWith("#"))
                .ToDictionary(line => line.Substring(0, line.IndexOf('=')).Trim(), line => line.Substring(line.IndexOf('=') + 1).Trim());
            foreach (string name in parameters.Keys.ToList())
            {
                string value;
                if (properties.TryGetValue(name, out value))
                    parameters[name] = value;
            }
        }
    }
}
