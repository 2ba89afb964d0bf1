using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Intuit.FenriVex.RecommendationsLib.Consumer;
using Intuit.FenriVex.RecommendationsLib.Consumer.Interfaces;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Intuit.FenriVex.RecommendationsLib
{
    /// <summary>
    /// Asks the configured engines for one access point in configured order and keeps the first
    /// usable result. Status holds the outcome of the last engine called, not necessarily the one
    /// whose list is kept.
    /// </summary>
    public class RecommendationsProvider : IRecommendationsProvider
    {
        private string accessPointId;
        private ILogger logger;
        private IDictionary<string, string> apSpecificValues;
        private EngineContext[] engineContexts;

        /// <summary>
        /// Not referenced by any code in this class.
        /// </summary>
        private const int DefaultFeedbackPostTimeout = 5000;

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RecommendationsProvider" /> class.
        /// </summary>
        /// <param name="accessPointId">The entry point identifier.</param>
        public RecommendationsProvider(string accessPointId)
        {
            this.accessPointId = accessPointId;
            this.logger = Factory.GetInstance<ILogger>();
            this.apSpecificValues = new Dictionary<string, string>();
            this.Recommendations = new List<Recommendation>();
            // Stays InvalidProviderStatus until an engine has been called, so a caller can tell
            // that nothing has been loaded yet.
            this.Status = ProviderStatus.InvalidProviderStatus;
        }
        #endregion
       
        #region Methods
        /// <summary>
        /// Adds the key value pair.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public IRecommendationsProvider AddKeyValuePair(string key, string value)
        {
            // A null or empty key would make the dictionary throw, so it is logged and dropped
            // instead; the same key given twice keeps the last value.
            if (string.IsNullOrEmpty(key))
            {
                this.logger.LogWarning(
                    "RecommendationsProvider", "Ignoring empty or null key name for access point {0}", this.accessPointId);
                return this;
            }

            this.apSpecificValues[key] = value;
            return this;
        }

        /// <summary>
        /// Loads the recommendations.
        /// </summary>
        public void LoadRecommendations()
        {
            // Reset first so that a configuration failure, or a configuration with no sources,
            // leaves no stale status from an earlier load.
            this.Status = ProviderStatus.InvalidProviderStatus;

            try
            {
                AccessPointConfiguration accessPointConfiguration = GetAccessPointConfiguration();

                // Engines are tried in configured order and the loop stops at the first Succeeded
                // status; on failure Status keeps the last engine's result and Recommendations
                // keeps its previous list.
                foreach (RecommendationSource recSource in accessPointConfiguration.RecommendationSources)
                {
                    IRecommendationEngine engine 
                        = Factory.GetRecommendationEngineInstance(recSource.RecommendationSourceName);

                    // Parameters are gathered for each source just before its engine runs, so
                    // later sources are not fetched once one succeeds.
                    IDictionary<string, string> reParameters = PopulateParameterValues(recSource.ParameterIdentifiers);

                    IList<Recommendation> recList;
                    this.Status = engine.GetRecommendations(recSource.Id, reParameters, out recList);

                    if (this.Status == ProviderStatus.Succeeded)
                    {
                        this.Recommendations = recList;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.logger.LogError(
                    "RecommendationsProvider", "Error during loading of Recommendations {0}", ex.ToString());
            }
            finally
            {
                // Notify subscribers about the recommendations modification
                OnRecommendationsModified(); 
            }
        }
        
        /// <summary>
        /// Foreground engines run on the calling thread; background engines run only when no
        /// foreground engine produced a non-empty list. Subscribers are told exactly once per call,
        /// either here or from the background thread.
        /// </summary>
        public void LoadRecommendationsAsync()
        {
            bool callOnRecommendationsModified = true;

            try
            {
                AccessPointConfiguration accessPointConfiguration = GetAccessPointConfiguration();
                PopulateEngineContexts(accessPointConfiguration);
                
                // Call Foreground engines first
                LoadRecommendationsFromEngines(accessPointConfiguration, EngineThreadSupport.ForeGround);

                // Use recommendations from a foreground engine if available. We are not waiting for any 
                // background engine to complete (and this thereby avoid the performance lag associated with it)
                //
                // Alternatively if no foreground engine is available, load the recommendation from the
                // background engines on a background thread (so that we do not block the UI thread). The
                // available background engines are called in a serial fashion.
                if (AreForegroundRecommendationsUsable() == false)
                {
                    LoadRecommendationsInBackgroundThread(accessPointConfiguration);
                    // The background thread raises the event itself, so raising it here as well
                    // would notify subscribers twice.
                    callOnRecommendationsModified = false;
                }
            }
            catch (Exception ex)
            {
                this.logger.LogError(
                    "RecommendationsProvider",
                    "Error during loading of Recommendations:{0}",
                    ex.ToString());
            }
            finally
            {
                if (callOnRecommendationsModified)
                {
                    // Notify subscribers about the recommendations modification
                    OnRecommendationsModified();
                }
            }
        }

        /// <summary>
        /// Engines and their parameters are resolved for every source up front, so the foreground
        /// and background passes share one array indexed like RecommendationSources.
        /// </summary>
        private void PopulateEngineContexts(AccessPointConfiguration accessPointConfiguration)
        {
            int recommendationSourcesCount = accessPointConfiguration.RecommendationSources.Count;
            this.engineContexts = new EngineContext[recommendationSourcesCount];

            for (int i = 0; i < recommendationSourcesCount; ++i)
            {
                RecommendationSource recSource = accessPointConfiguration.RecommendationSources[i];

                IRecommendationEngine engine
                    = Factory.GetRecommendationEngineInstance(recSource.RecommendationSourceName);

                IDictionary<string, string> reParameters = PopulateParameterValues(recSource.ParameterIdentifiers);

                var engineContext = new EngineContext
                                        {
                                            engine = engine,
                                            recommendations = null,
                                            reParameters = reParameters
                                        };

                engineContexts[i] = engineContext;
            }
        }

        private void LoadRecommendationsFromEngines(
            AccessPointConfiguration accessPointConfiguration, EngineThreadSupport threadSupport)
        {
            // Index i must match engineContexts, which PopulateEngineContexts built from the same
            // source list.
            for (int i = 0, count = accessPointConfiguration.RecommendationSources.Count; i < count; ++i)
            {
                RecommendationSource recSource = accessPointConfiguration.RecommendationSources[i];
                IRecommendationEngine engine = this.engineContexts[i].engine;

                // Call only the engines that support the thread-context passed as parameter
                if ((engine.ThreadSupport & threadSupport) != 0)
                {
                    IDictionary<string, string> reParameters = this.engineContexts[i].reParameters;
                    IList<Recommendation> recList;
                    Status = engine.GetRecommendations(recSource.Id, reParameters, out recList);

                    if (Status == ProviderStatus.Succeeded)
                    {
                        this.engineContexts[i].recommendations = recList;
                        // Only the first succeeding engine in each pass is stored; later ones are
                        // never called.
                        break;
                    }
                }
            }
        }

        private void LoadRecommendationsInBackgroundThread(AccessPointConfiguration accessPointConfiguration)
        {
            var bw = new Thread(() =>
            {
                try
                {
                    LoadRecommendationsFromEngines(accessPointConfiguration, EngineThreadSupport.BackGround);
                    // Copies the first non-empty list from any engine, foreground results
                    // included, into Recommendations; its return value is not needed because the
                    // event is raised in every case.
                    AreAnyRecommendationsUsable();
                }
                catch (Exception ex)
                {
                    this.logger.LogError(
                        "RecommendationsProvider",
                        "Error during loading of Recommendations {0}",
                        ex.ToString());
                }
                finally
                {
                    // Notify subscribers about the recommendations modification
                    OnRecommendationsModified();
                }
            });

            // STA so that engines needing a single-threaded apartment can be called here; the
            // event is raised on this thread, not the UI thread.
            bw.SetApartmentState(ApartmentState.STA);
            bw.Start();
        }

        /// <summary>
        /// Gets the access point configurations.
        /// </summary>
        /// <returns></returns>
        private AccessPointConfiguration GetAccessPointConfiguration()
        {
            AccessPointCollection accessPointCollection = LibraryContext.CurrentContext.AccessPointCollection;
            AccessPointConfiguration accessPointConfiguration =
                accessPointCollection.GetAccessPointById(this.accessPointId);
            return accessPointConfiguration;
        }

        /// <summary>
        /// Populates the parameter values using the source containers
        /// </summary>
        /// <param name="parameters">Collection of parameters.</param>
        /// <returns></returns>
        private IDictionary<string, string> PopulateParameterValues(IList<Parameter> parameters)
        {
            var parameterValues = new Dictionary<string, string>();

            // Sources are deduplicated without regard to case, so each fetcher is asked once; with
            // no parameters the result holds only the access point values.
            IList<string> parameterSources = GetParameterSources(parameters);
            foreach (string parameterSource in parameterSources)
            {
                IDictionary<string, string> parameterValuesForSource = GetParameterNamesForSource(parameterSource, parameters);
                FillParameterValuesUsingSource(parameterSource, parameterValuesForSource);
                // Values from later sources overwrite earlier ones when parameter names collide.
                parameterValues.Append(parameterValuesForSource);
            }

            // Runs last so values added through AddKeyValuePair override fetched values with the
            // same name.
            IncludeAccessPointSpecificValues(parameterValues);
            return parameterValues;
        }

        /// <summary>
        /// Gets the list of parameter sources from the parameter identifiers
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private IList<string> GetParameterSources(IList<Parameter> parameters)
        {
            var parameterSources = new HashSet<string>();

            foreach (Parameter parameter in parameters)
            {
                // Do a case-insensitive compare
                parameterSources.Add(parameter.Source.ToUpperInvariant());
            }

            return parameterSources.ToList<string>();
        }

        /// <summary>
        /// Gets the names of the parameters for a source
        /// </summary>
        /// <param name="parameterSource"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetParameterNamesForSource(
            string parameterSource, IList<Parameter> parameters)
        {
            var parameterValuesForSource = new Dictionary<string, string>();

            foreach (Parameter parameter in parameters)
            {
                if (String.Compare(parameter.Source, parameterSource, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Store the original parameter name (before converting its case)
                    parameterValuesForSource[parameter.Name] = String.Empty;
                }
            }

            return parameterValuesForSource;
        }

        private static void FillParameterValuesUsingSource(string parameterSource, IDictionary<string, string> parameterValuesForSource)
        {
            IParameterFetcher fetcher = Factory.GetParameterFetcherInstance(parameterSource);
            fetcher.GetParameterValues(parameterValuesForSource);
        }

        /// <summary>
        /// Appends the non-built-in parameter values specific to this access point
        /// </summary>
        /// <param name="keyValues">The key values to be passed to library.</param>
        private void IncludeAccessPointSpecificValues(Dictionary<string, string> keyValues)
        {
            // Copy over values
            DictionaryExtensions.Append(keyValues, this.apSpecificValues);
        }

        /// <summary>
        /// Uses the recommendations from one of the foreground engines (the engine must have generated
        /// recommendations before returning - the order of precedence for determining the engine to be used
        /// is specified in the access-point configuration.
        /// </summary>
        /// <returns>True if an engine was found with successfully generated recommendations
        /// Otherwise false is returned..</returns>
        private bool AreForegroundRecommendationsUsable()
        {
            bool areForegroundRecommendationsUsable = false;

            for (int i = 0, engineCount = this.engineContexts.Length; i < engineCount; ++i)
            {
                // Reached the background engines, no recommendations are available
                // by calling the foreground engines
                if (this.engineContexts[i].engine.ThreadSupport == EngineThreadSupport.BackGround)
                {
                    break;
                }

                // A successful but empty list does not count, which sends the load on to the
                // background engines.
                if (this.engineContexts[i].recommendations != null
                    && this.engineContexts[i].recommendations.Count > 0)
                {
                    // Replace the previous recommendations
                    this.Recommendations = this.engineContexts[i].recommendations;
                    areForegroundRecommendationsUsable = true;
                    break;
                }
            }

            return areForegroundRecommendationsUsable;
        }

        /// <summary>
        /// Uses the recommendations generated by the engines. The recommendations generated (if any)
        /// by the first engine is the one that will be used.
        /// </summary>
        /// <returns>True if an engine was found that successfully generated recommendations
        /// Otherwise false is returned..</returns>
        private bool AreAnyRecommendationsUsable()
        {
            bool areAnyRecommendationsUsable = false;

            for (int i = 0, engineCount = this.engineContexts.Length; i < engineCount; ++i)
            {
                if (this.engineContexts[i].recommendations != null &&
                    this.engineContexts[i].recommendations.Count > 0)
                {
                    // Replace the previous recommendations
                    this.Recommendations = this.engineContexts[i].recommendations;
                    areAnyRecommendationsUsable = true;
                    break;
                }
            }

            return areAnyRecommendationsUsable;
        }

        /// <summary>
        /// Raises the RecommendationsModified event.
        /// </summary>
        private void OnRecommendationsModified()
        {
            // Raise RecommendationsModified event.
            if (this.RecommendationsModified != null)
            {
                // Invoked on whatever thread finished the load, which may be the background
                // thread.
                this.RecommendationsModified(this, EventArgs.Empty);
            }
        }
        #endregion

        public IList<Recommendation> Recommendations { get; private set; }
        public ProviderStatus Status { get; private set; }
        public event EventHandler RecommendationsModified;

        /// <summary>
        /// One entry for each configured source, holding the resolved engine, its parameters, and
        /// the list from a successful call, which stays null otherwise.
        /// </summary>
        private class EngineContext
        {
            public IRecommendationEngine engine;
            public IList<Recommendation> recommendations;
            public IDictionary<string, string> reParameters;
        }
    }
}
