using System;
using System.Collections.Generic;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Factory to create instances of required types
    /// </summary>
    public static class Factory
    {
        /// <summary>
        /// Delegates that construct the objects
        /// </summary>
        private static Dictionary<Type, Delegate> typeToCreator = new Dictionary<Type, Delegate>();

        /// <summary>
        /// Source names are matched ignoring case, so "Resource.Properties" and
        /// "resource.properties" share one creator.
        /// </summary>
        private static Dictionary<string, Func<IParameterFetcher>> parameterFetcherCreators = new Dictionary<string, Func<IParameterFetcher>>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, Func<IRecommendationEngine>> recommendationEngineCreators = new Dictionary<string, Func<IRecommendationEngine>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Default logger of the library
        /// </summary>
        private static ILogger DefaultLogger;

        /// <summary>
        /// Static constructor
        /// </summary>
        static Factory()
        {
            // The default logger must exist before InitFactory, because the ILogger creator
            // returns this field.
            DefaultLogger = new DebugLogger();
            InitFactory();
        }

        private static void InitFactory()
        {
            //-----------------------------------------------------
            // Default creators
            //-----------------------------------------------------
            SetCreator<ILogger>(GetLogger);
        }

        /// <summary>
        /// Restores only the ILogger creator. Engine and parameter fetcher creators stay
        /// registered.
        /// </summary>
        internal static void Reset()
        {
            InitFactory();
        }

        /// <summary>
        /// Get an instance of a specified type
        /// </summary>
        /// <typeparam name="T">The type of object required</typeparam>
        /// <returns>An instance of the specified object</returns>
        public static T GetInstance<T>()
        {
            // An unregistered type throws KeyNotFoundException from the indexer before the null
            // check is reached. The null check catches a delegate stored under a mismatched type.
            Func<T> creator = typeToCreator[typeof(T)] as Func<T>;
            if (creator == null)
            {
                throw new Exception(string.Format(
                    "Could not get a creator for type:{0}", typeof(T)));
            }

            // The creator runs on every call, so whether instances are shared depends on the
            // registered delegate. The default logger creator always returns the same instance.
            T instance = creator.Invoke();

            if (instance == null)
            {
                throw new Exception(string.Format(
                    "Could not get an instance for type:{0}", typeof(T)));
            }

            return instance;
        }

        /// <summary>
        /// Provide a creator to create desired type
        /// </summary>
        /// <typeparam name="T">Type for which creator is required</typeparam>
        /// <param name="creator">the delegate responsible to create the type</param>
        /// <remarks>
        /// If a creator is already available, this call will overwrite the 
        /// existing creator.
        /// </remarks>
        public static void SetCreator<T>(Func<T> creator)
        {
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }

            // Overwrites any earlier creator, so the last registration for a type wins.
            typeToCreator[typeof(T)] = creator;
        }

        /// <summary>
        /// Get the IParameterFetcher object responsible for fetching parameter value for particular parameter source
        /// </summary>
        /// <param name="parameterSource">
        /// parameterSource for particular type of parameters being fetched for e.g. resource.properties
        /// </param>
        /// <returns>IParameterFetcher of particular parameter source</returns>
        public static IParameterFetcher GetParameterFetcherInstance(string parameterSource)
        {
            Func<IParameterFetcher> parameterFetcherCreator = null;
            // TryGetValue leaves the creator null when the source is unknown, which the check
            // below turns into an exception. A null source throws ArgumentNullException from the
            // dictionary.
            parameterFetcherCreators.TryGetValue(parameterSource, out parameterFetcherCreator);

            if (parameterFetcherCreator == null)
            {
                throw new Exception(string.Format(
                    "Could not get IParameterFetcher creator for {0}", parameterSource));
            }

            IParameterFetcher instance = parameterFetcherCreator.Invoke();
            if (instance == null)
            {
                throw new Exception(string.Format(
                    "Could not create an instance of IParameterFetcher for {0}", parameterSource));
            }

            return instance;
        }

        /// <summary>
        /// Get the IRecommendationEngine object responsible for fetching recommendations for particular recommendation source
        /// </summary>
        /// <param name="recommendationSource">
        /// recommendationSource for particular type of recommendations being fetched for e.g. Fingerprint
        /// </param>
        /// <returns><see cref="IRecommendationEngine"/></returns>
        public static IRecommendationEngine GetRecommendationEngineInstance(string recommendationSource)
        {
            Func<IRecommendationEngine> recommendationEngineCreator = null;
            // A null source throws ArgumentNullException from the dictionary rather than the
            // message below.
            recommendationEngineCreators.TryGetValue(recommendationSource, out recommendationEngineCreator);

            if (recommendationEngineCreator == null)
            {
                throw new Exception(string.Format(
                    "Could not get IRecommendationEngine creator for {0}", recommendationSource));
            }

            IRecommendationEngine instance = recommendationEngineCreator.Invoke();
            if (instance == null)
            {
                throw new Exception(string.Format(
                    "Could not create an instance of IRecommendationEngine for {0}", recommendationSource));
            }

            return instance;
        }

        /// <summary>
        /// Provide a creator to create IParameterFetcher object responsible for fetching parameter value for particular parameter source
        /// </summary>
        /// <param name="parameterSource">parameterSource for particular type of parameters being fetched</param>
        /// <param name="creator">the Func delegate responsible to create the type</param>
        internal static void SetParameterFetcherCreator(string parameterSource, Func<IParameterFetcher> creator)
        {
            // An empty name is rejected as well as null, so no creator can be keyed by an empty
            // string.
            if (string.IsNullOrEmpty(parameterSource))
            {
                throw new ArgumentNullException("parameterSource");
            }

            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }

            parameterFetcherCreators[parameterSource] = creator;
        }

        /// <summary>
        /// Provide a creator to create IRecommendationEngine object responsible for fetching recommendations for particular recommendation source
        /// </summary>
        /// <param name="recommendationSource">recommendationSource for particular type of recommendations being fetched</param>
        /// <param name="creator">the Func delegate responsible to create the type</param>
        internal static void SetRecommendationEngineCreator(string recommendationSource,
            Func<IRecommendationEngine> creator)
        {
            if (string.IsNullOrEmpty(recommendationSource))
            {
                throw new ArgumentNullException("recommendationSource");
            }

            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }

            recommendationEngineCreators[recommendationSource] = creator;
        }

        // delegate to get the default ILogger instance
        private static ILogger GetLogger()
        {
            return DefaultLogger;
        }
    }
}
