/*
 * Holds the configuration a consumer assembles fluently and publishes it as the process-wide
 * CurrentContext when Initialize runs. The logger and the engine and fetcher creators are pushed
 * into Factory's static registries, so their effect outlives any one context. ResetContext clears
 * CurrentContext but leaves those registrations in place.
 */
using System;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib
{
    public class LibraryContext
    {
        /// <summary>
        /// The "Current" context
        /// </summary>
        private static LibraryContext currentContext;
        public static LibraryContext CurrentContext
        {
            get
            {
                if (null == currentContext)
                {
                    // Reading CurrentContext before Initialize, or after ResetContext, throws
                    // here.
                    throw new Exception("LibraryContext is not initialized");
                }
                return currentContext;
            }
        }
        public ILogger logger { get; private set; }
        /// <summary>
        /// <see cref="AccessPointCollection"/>  
        /// </summary>
        public AccessPointCollection AccessPointCollection { get; set; }

        #region Intialize context
        public LibraryContext() : this(null) { }
        public LibraryContext(ILogger logger)
        {
            this.logger = logger;
            if (logger != null)
            {
                // Set the context logger as the default logger
                Factory.SetCreator<ILogger>(() => { return logger; });
            }
        }
        public static void ResetContext()
        {
            currentContext = null;
        }
        public LibraryContext WithLogger(ILogger logger)
        {
            // Only stores the logger. Factory picks it up when Initialize runs, so other classes
            // keep the previous logger until then.
            this.logger = logger;
            return this;
        }
        public LibraryContext WithAccessPointCollection(AccessPointCollection accessPointCollection)
        {
            this.AccessPointCollection = accessPointCollection;
            return this;
        }
        public LibraryContext AddRecommendationEngineCreator(string recommendationSource, 
            Func<IRecommendationEngine> creator)
        {
            // Takes effect at once, before Initialize. An empty name throws, and a name already
            // used, compared ignoring case, replaces the earlier creator.
            Factory.SetRecommendationEngineCreator
                (recommendationSource, creator);
            return this;
        }
        public LibraryContext AddParameterFetcherCreator(string parameterSource, 
            Func<IParameterFetcher> creator)
        {
            Factory.SetParameterFetcherCreator(parameterSource, creator);
            return this;
        }
        #endregion

        /// <summary>
        /// Initializes the library with the context set by the consumer 
        /// </summary>
        public void Initialize()
        {
            // The collection is checked before the logger is registered or the context is
            // published.
            CommonUtils.EnsureNotNull(this.AccessPointCollection, "AccessPointCollection");

            if (logger != null)
            {
                // Set the context logger as the default logger
                Factory.SetCreator<ILogger>(() => { return logger; });
            }
            // This is the last step; a later Initialize on another context replaces this one.
            currentContext = this;
        }
    }
}
