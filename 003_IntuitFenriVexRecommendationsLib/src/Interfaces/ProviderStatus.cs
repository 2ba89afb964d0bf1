namespace Intuit.FenriVex.RecommendationsLib.Interfaces
{
    /// <summary>
    /// Status of recommendations provider
    /// </summary>
    public enum ProviderStatus
    {
        /// <summary>
        /// Invalid provider status.
        /// </summary>
        InvalidProviderStatus = 0,

        /// <summary>
        /// Invalid parameter to the provider.
        /// </summary>
        InvalidRecParameter = 1,

        /// <summary>
        /// Provider succeeded in retrieving recommendations.
        /// </summary>
        Succeeded = 2,

        /// <summary>
        /// Provider failed to retrieve recommendations.
        /// </summary>
        Failed = 3
    }
}
