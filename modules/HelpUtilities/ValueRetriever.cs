using System;
using System.Collections.Generic;

namespace Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration
{
    /// <summary>
    /// The named string values that the help system shares with the program that runs it: values
    /// the program sets (edition, services, preferences, company) and values the viewer records (last
    /// search, tracked events). Names are matched without regard to letter case.
    /// </summary>
    public class ValueRetriever
    {
        private static readonly ValueRetriever sInstance = new ValueRetriever();
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static ValueRetriever GetInstance()
        {
            return sInstance;
        }

        /// <summary>The value, or "" when it was never set.</summary>
        public string GetStringValue(string valueName)
        {
            lock (mValues)
                return valueName != null && mValues.TryGetValue(valueName, out string value) ? value : "";
        }

        public void UpdateStringValue(string valueName, string value)
        {
            lock (mValues)
                mValues[valueName] = value ?? "";
        }
    }
}
