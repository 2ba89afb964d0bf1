using System.Collections.Generic;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Append overwrites existing keys, so the source dictionary wins on conflicts.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Appends the specified source.
        /// </summary>
        /// <typeparam name="K">The type of the key.</typeparam>
        /// <typeparam name="V">The type of the value.</typeparam>
        /// <param name="destination">The destination.</param>
        /// <param name="source">The source.</param>
        public static void Append<K, V>(this IDictionary<K, V> destination, IDictionary<K, V> source)
        {
            foreach (var kvp in source)
            {
                destination[kvp.Key] = kvp.Value;
            }
        }
    }
}
