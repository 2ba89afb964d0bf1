using System;
using System.Collections.Generic;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib.Consumer.Interfaces
{
    /// <summary>
    /// What the consumer uses to get the recommendations of one access point.
    /// </summary>
    public interface IRecommendationsProvider
    {
        IRecommendationsProvider AddKeyValuePair(string key, string value);
        void LoadRecommendations();
        void LoadRecommendationsAsync();
        IList<Recommendation> Recommendations { get; }
        ProviderStatus Status { get; }
        event EventHandler RecommendationsModified;
    }
}
