using System;
using System.Collections.Generic;
using Intuit.FenriVex.RecommendationsLib.Consumer;

namespace Intuit.FenriVex.RecommendationsLib.Interfaces
{
    /// <summary>
    /// Supported modes of thread execution for a RecommendationEngine
    /// </summary>
    [Flags]
    public enum EngineThreadSupport
    {
        /// <summary>
        /// Values are distinct bits so that an engine can declare both modes; callers test them
        /// with a bitwise AND.
        /// </summary>
        ForeGround = 2,
        BackGround = 4,
    }

    /// <summary>
    /// The interface all Recommendation Engines should implement
    /// </summary>
    public interface IRecommendationEngine
    {
        /// <summary>
        /// Gets the thread execution support mode of the Recommendation Engine
        /// </summary>
        /// <remarks>
        /// ForeGround - The engine requires to be called on the main thread (UI thread) as it cannot
        ///              be run on a background thread AND/OR the caller expects the recommendations to be
        ///              available immediately (for example a tab-collapse drives the display of the recommendation icon).
        /// BackGround - The engine can be called on a background thread (and it doesn't require the
        ///              renderings of the recommendations to be immediate).
        /// </remarks>
        EngineThreadSupport ThreadSupport { get; }

        /// <summary>
        /// Gets the recommendations.
        /// </summary>
        /// <param name="recommendationContextId">The recommendation source identifier.</param>
        /// <param name="reParameters">The values for parameters that the engine would need to get recommendations.</param>
        /// <param name="recommendations">The recommendations returned by the engine.</param>
        /// <returns>The status of operation</returns>
        ProviderStatus GetRecommendations(
            string recommendationContextId,
            IDictionary<string, string> reParameters,
            out IList<Recommendation> recommendations);
    }
}
