using System;
using System.Collections.Generic;
using Intuit.FenriVex.RecommendationsLib.Consumer;

namespace Intuit.FenriVex.RecommendationsLib.Interfaces
{
    #region Supporting Interfaces
    #region RecommendationsLib Library Interfaces
    /// <summary>
    /// Receives a dictionary whose keys are already set and fills in values for those keys in
    /// place.
    /// </summary>
    public interface IParameterFetcher
    {
        /// <summary>
        /// Provides values for the parameters that will be used by Recommendation Engine to get recommendations.
        /// </summary>
        /// <param name="parameters">Values passed by Recommendation Engine,
        /// containing parameter source containers, to be filled by the Fetcher.
        /// The parameters dictionary contains a ParameterName, ParameterSourceContainer dictionary entry for
        /// each parameter needed by IParameterFetcher</param>
        void GetParameterValues(IDictionary<string, string> parameters);
    }

    public interface ILogger
    {
        void LogDebug(string source, string message, params object[] args);
        void LogInfo(string source, string message, params object[] args);
        void LogWarning(string source, string message, params object[] args);
        void LogError(string source, string message, params object[] args);
    }

    [Flags]
    public enum LogLevel
    {
        /// <summary>
        /// Debug is 0, so it cannot be tested as a flag, and Info | Warning gives the same value as
        /// Error.
        /// </summary>
        Debug,
        Info,
        Warning,
        Error
    }
    #endregion
    #endregion
}
