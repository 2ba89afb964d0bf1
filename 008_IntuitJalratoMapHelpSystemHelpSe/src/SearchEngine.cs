/*
 * Runs help searches against an on-disk index through a SearchConfigManager that the constructor
 * opens once and every DoSearch call reuses. The constructor finds the config file and index
 * folder under DataAccessManager.GetSearchFolder() and throws if expected index or dictionary
 * files are absent. DoSearch asks the manager for a spelling suggestion and a base query, narrows
 * the query with Service, Preference and SKU_Condition filters, runs it, and wraps each hit as a
 * SearchLineItem. On failure it attaches the query text, the filters and, once searching has
 * begun, the native query syntax to the exception before rethrowing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.Search;

namespace Intuit.Jalrato.Map.HelpSystem.HelpSearch
{
    /// <summary>
    /// Summary description for SearchEngine.
    /// </summary>
	[CLSCompliant(false)]
    public class SearchEngine : ISearchNeutral 
    {
        #region constants

        private const string kConfigFileName = "JALRATOSearch.sot";
        private const string kIndexFolderName = "hlphtml";
        private const float kNormalWeight = 1.0f;

        #endregion

        #region member variables

        // Lucene comingled search class instance
        private SearchConfigManager mSearchConfigManager = null;

        #endregion

        #region Search engine construction/destruction methods

        public  SearchEngine()
        {
            try
            {
                string searchFolder = DataAccessManager.GetSearchFolder();
                // Paths are joined with backslashes: if the search folder is S, the config is
                // S\JALRATOSearch.sot, the index folder is S\hlphtml and the dictionary folder
                // checked below is S\hlphtml.dictionary.
                string searchConfigFile = searchFolder + "\\" + kConfigFileName;
                string luceneIndexFolder = searchFolder + "\\" + kIndexFolderName;

                mSearchConfigManager = new SearchConfigManager(searchConfigFile, luceneIndexFolder, true);

                // This check runs after the manager is built. A deletable file and a
                // JALRATOLuceneSegment.cfs file must exist in both the index folder and the
                // dictionary folder, or the constructor throws.
                if (!File.Exists(luceneIndexFolder + "\\" + "deletable") ||
                    !File.Exists(luceneIndexFolder + "\\" + "JALRATOLuceneSegment.cfs") ||
                    !File.Exists(luceneIndexFolder + ".dictionary" + "\\" + "deletable") ||
                    !File.Exists(luceneIndexFolder + ".dictionary" + "\\" + "JALRATOLuceneSegment.cfs"))
                {
                    throw new HelpSearchException("missing files in search index or dictionary index directory");
                }
            }
            catch (InvalidSearchConfigurationOrIndexException invalidSearchConfigurationOrIndexException)
            {
                throw new HelpSearchException("Invalid configuration or index", invalidSearchConfigurationOrIndexException);
            }
        }

        /// <summary>
        /// Closes the manager when the object is finalized; no other member of this class closes
        /// it.
        /// </summary>
        ~SearchEngine()
        {
            if (mSearchConfigManager != null)
            {
                mSearchConfigManager.Close();
                mSearchConfigManager = null;
            }
        }

        #endregion

        #region ISearchNeutral member methods
        /// <summary>
        /// do help search using Lucene.net search.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SearchResults DoSearch(SearchQuery query)
        {
            IQuery luceneQuery = null;
            bool queryStarted = false;

            try
            {
                SearchResults results = new SearchResults();
                results.suggestedSpelling = mSearchConfigManager.Dictionary.SuggestText(query.queryString);

                IList<IQuery> optionalQueryFilterList;
                IList<IQuery> requiredQueryFilterList;

                luceneQuery = mSearchConfigManager.GetQuery(query.queryString);

                #region forming Query string using query filters
            
                optionalQueryFilterList = new List<IQuery>();

                // adding optional values for the filter
                foreach (QueryFilter queryFilter in query.queryFilters)
                {
                    // For Service and Preference filters, only values whose FilterEvaluteValue is
                    // false are collected, each as a keyword query on the filter name and its
                    // FilterCondition.
                    if ((queryFilter.FilterName == "Service") || 
                        (queryFilter.FilterName == "Preference"))
                    {
                        foreach (FilterValue filterValue in queryFilter.FilterValues)
                        {
                            if (!filterValue.FilterEvaluteValue)
                            {
                                IQuery optionalQuery = mSearchConfigManager.QueryBuilder.KeywordQuery(queryFilter.FilterName, filterValue.FilterCondition, kNormalWeight);    
                                optionalQueryFilterList.Add(optionalQuery);
                            }
                        }
                    }
                }

                // NotQueries runs only when at least one such value exists; otherwise the query
                // stays as GetQuery returned it.
                if (optionalQueryFilterList.Count > 0)
                {
                    luceneQuery = mSearchConfigManager.QueryBuilder.NotQueries(luceneQuery, optionalQueryFilterList);
                }
                
                requiredQueryFilterList = new List<IQuery>();

                // adding required values for the filter
                foreach (QueryFilter queryFilter in query.queryFilters)
                {
                    // SKU_Condition works the other way round: only values with FilterEvaluteValue
                    // true are kept, and each filter's values are joined by OrQueries into one
                    // group.
                    if (queryFilter.FilterName == "SKU_Condition")
                    {
                        IList<IQuery> sku_ConditionQueriesList = new List<IQuery>();

                        foreach (FilterValue filterValue in queryFilter.FilterValues)
                        {
                            if (filterValue.FilterEvaluteValue)
                            {
                                IQuery sku_ConditionQuery = mSearchConfigManager.QueryBuilder.KeywordQuery(queryFilter.FilterName, filterValue.FilterCondition, kNormalWeight);
                                sku_ConditionQueriesList.Add(sku_ConditionQuery);
                            }
                        }

                        if (sku_ConditionQueriesList.Count > 0)
                        {
                            requiredQueryFilterList.Add(mSearchConfigManager.QueryBuilder.OrQueries(sku_ConditionQueriesList));
                        }
                    }
                }

                if (requiredQueryFilterList.Count > 0)
                {
                    // The groups are combined by AndQueries and then AND-ed with the current
                    // query; for example, SKU_Condition filters with true values A, B and C give
                    // current AND ((A OR B) AND C).
                    luceneQuery = mSearchConfigManager.QueryBuilder.AndQueries(new IQuery[2] { luceneQuery, mSearchConfigManager.QueryBuilder.AndQueries(requiredQueryFilterList) });
                }

                #endregion

                // Set just before searching, so the catch asks for the native syntax only of a
                // fully built query.
                queryStarted = true;
                IHits hits = mSearchConfigManager.Searcher.Search(luceneQuery);

                // Each hit becomes one line item in hit order, always with the help icon, its
                // title field and its helpitemid field upper-cased.
                for (int searchResultIndex = 0; searchResultIndex < hits.Length; ++searchResultIndex)
                {
                    SearchLineItem searchItem = new SearchLineItem(
                                              HelpItemIconType.HelpItemHelpIcon,
                                              hits.Doc(searchResultIndex).GetFieldValue("title"),
                                              hits.Doc(searchResultIndex).GetFieldValue("helpitemid").ToUpper()
                                              );

                    results.itemList.Add(searchItem);
                }

                return results;
            }
            catch (Exception exception)
            {
                // Just to tell the caller
                if (query != null)
                {
                    // Details go into Exception.Data, so the caller still gets the original
                    // exception type, with the query string and filters attached.
                    exception.Data["SearchQueryString"] = query.queryString;
                    exception.Data["SearchQueryFilter"] = query.queryFilters.ToString();
                }

                // Just to tell the caller
                if (luceneQuery != null)
                {
                    if ((queryStarted) && (mSearchConfigManager != null))
                    {
                        try
                        {
                            // A failure while rendering the native query is swallowed so it cannot
                            // replace the exception being reported.
                            exception.Data["SearchInternalQuerySyntax"] = mSearchConfigManager.Searcher.GetNativeQuery(luceneQuery);
                        }
                        catch (Exception)
                        {
                            // nothing to do
                        }
                    }
                }

                throw;
            }
        }
        #endregion
    }
}
