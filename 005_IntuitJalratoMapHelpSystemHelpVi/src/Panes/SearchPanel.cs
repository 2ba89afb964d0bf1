/*
 * Shows search.html in the panel's browser and fills it with search results. A search typed into
 * the page reaches OnSearchEventHandler through the static JSCallableFunctions.OnSearchTopics
 * event; the handler stores the phrase and queues DoSearch, which runs the query through a lazily
 * created SearchEngine and passes the results to SetSearchResults. That method turns them into
 * XHTML strings and a count kept in fields, then reloads search.html, and
 * DocumentCompleteEventHandler copies those fields into the page's elements once it has loaded.
 * ClearHistory resets the fields and reloads, returning the page to its unsearched state.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AxSHDocVw;
using mshtml;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Data;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes
{
    [System.CLSCompliant(false)]
    public class SearchPanel : BrowserPanelBase
    {
        #region Private Members

        private string htmlSearchResults;
        private int searchResultCount;
        private string htmlSuggestedSpellingLink;
        private string searchPhrase;
        private ISearchNeutral searchEngine;
        /// <summary>
        /// Stays true until the first DoSearch and again after ClearHistory; while true the page's
        /// content block is hidden and the input is not focused on load.
        /// </summary>
        private bool neverSearched = true;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchPanel()
        {
            // Every SearchPanel instance subscribes to the static OnSearchTopics event below, so
            // each constructed panel runs a search whenever any page raises it.
            mAxWebBrowser.Navigate("about:blank");

            // When we register the callback, call the OnDocumentCompleteFunction

            mAxWebBrowser.DocumentComplete +=
                new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(
                            DocumentCompleteEventHandler);

            // Setup the callback for when searching
            JSCallableFunctions.OnSearchTopics += new SearchTopicsEventHandler(OnSearchEventHandler);
            ShowContextMenu = false;
            this.Dock = DockStyle.Fill;
            this.Name = "SearchPanel";
            // Load the page into the webbrowser control
            LoadPage();
        }

        #endregion

        /// <summary>
        /// Navigates the WebBrowser Control to the search page
        /// </summary>
        private void LoadPage()
        {
            // Each call reloads the page from disk, so the results message starts again with its
            // placeholder text before DocumentCompleteEventHandler fills it.
            Navigate(FileUrlPath + "HelpResources" + "\\search.html");
        }

       /// <summary>
        /// Search Engine Object used to perform the search.
        /// </summary>
        private ISearchNeutral SearchEngine
        {
            get
            {
                // Created on first access, so the getter never returns null and no engine exists
                // until a search runs.
                if (searchEngine == null)
                    searchEngine = new SearchEngine();
                return searchEngine;
            }
        }

        /// <summary>
        /// Event called to set input Field to get focus
        /// </summary>
        public void SetFocusToInputField()
        {
            // Calling OnGotFocus directly focuses the page's input even when the control already
            // has focus, and base.OnGotFocus still raises the GotFocus event.
            OnGotFocus(new EventArgs());
        }

        /// <summary>
        /// Event called when OnGotFocus is called
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            IHTMLDocument2 iHTMLDoc = (IHTMLDocument2)mAxWebBrowser.Document;
            // Only search.html has the search_str input; other loaded pages such as about:blank
            // are skipped.
            if ((iHTMLDoc != null) && (iHTMLDoc.location.href.IndexOf("search.html") != -1))
            {
                IHTMLDocument3 document = (IHTMLDocument3)iHTMLDoc;
                if (document != null)
                {
                    IHTMLInputElement input = (IHTMLInputElement)document.getElementById("search_str");

                    if (input != null)
                    {
                        IHTMLElement2 element2 = (IHTMLElement2)input;
                        if (element2 != null)
                            element2.focus();
                    }
                }	    
            }
            base.OnGotFocus(e);
        }


        /// <summary>
        /// Sets the results to be displayed
        /// </summary>
        public void SetSearchResults(SearchResults searchResults)
        {
            // With null results only these two fields are cleared: the page is not reloaded and
            // the spelling link keeps its earlier value.
            htmlSearchResults = "";
            searchResultCount = 0;

            if (searchResults != null)
            {
                searchResultCount = searchResults.itemList.Count;
                htmlSearchResults = XhtmlGenerator.GenerateXhtmlForSearch(searchResults);
                htmlSuggestedSpellingLink = XhtmlGenerator.GenerateXhtmlForSuggestedSpelling(searchResults.suggestedSpelling);
                // The new HTML only appears after this reload completes and
                // DocumentCompleteEventHandler copies the fields into the page.
                LoadPage();
            }

        }

        /// <summary>
        /// Performs the search.
        /// </summary>
        private delegate void DoSearchDelegate();

        /// <summary>
        /// Do actual searching
        /// </summary>
        private void DoSearch()
        {
            try
            {
                // Set even for an empty phrase, so the next page load shows the content block
                // although no search ran.
                neverSearched = false;
                if (searchPhrase.Length > 0)
                {
                    if (SearchEngine != null)
                    {
                        Cursor cr = this.Cursor;
                        // The previous cursor is saved and restored in the finally block, so it
                        // comes back even when the search throws.
                        this.Cursor = Cursors.WaitCursor;
                        try
                        {
                            // Stores the phrase as LastSearchQueryString through ValueRetriever
                            // before the search runs.
                            ValueRetriever.GetInstance().UpdateStringValue("LastSearchQueryString", searchPhrase);
                            SearchQuery query = new SearchQuery();
                            query.queryString = searchPhrase;
                            query.queryFilters = new QueryFilterCollection();

                            // Adds the three filter names; ConditionEvaluator then sets them up
                            // before the query reaches the engine.
                            query.queryFilters.Add(new QueryFilter("SKU_Condition"));
                            query.queryFilters.Add(new QueryFilter("Service"));
                            query.queryFilters.Add(new QueryFilter("Preference"));

                            ConditionEvaluator.GetInstance().SetupQueryFilters(query.queryFilters);

                            SearchResults sr = SearchEngine.DoSearch(query);
                            SetSearchResults(sr);
                        }
                        finally
                        {
                            this.Cursor = cr;
                        }
                    }
                }
            }
            catch (HelpSearch.HelpSearchException)
            {
                // Only HelpSearchException is turned into this warning; any other exception leaves
                // DoSearch.
                UserMessage.ShowWarningBox("Search will not work because some FenriVex Help files are missing or corrupted.\n\nTo fix this problem, and get the most current FenriVex files, download the latest FenriVex update.");
            }
        }

        /// <summary>
        /// Callback when onSearch Event is called from javascript.
        /// </summary>
        /// <param name="sender">Pointer to the object calling the search event.</param>
        /// <param name="e">Event arguments</param>
        private void OnSearchEventHandler(object sender, SearchTopicsEventArgs e)
        {
            searchPhrase = e.searchQuery;
            DoSearchDelegate d = new DoSearchDelegate(DoSearch);
            // BeginInvoke posts DoSearch to the control's UI thread and returns at once, so the
            // script call that raised the event finishes before the search starts.
            this.BeginInvoke(d, null);
        }

        /// <summary>
        /// This function gets called for all document loads (this is the
        /// place to do initializations).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentCompleteEventHandler(
                    object sender,
                    AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            IHTMLDocument2 iHTMLDoc = (IHTMLDocument2)mAxWebBrowser.Document;
            if ((iHTMLDoc != null) && (iHTMLDoc.location.href.IndexOf("search.html") != -1))
            {
                IHTMLDocument3 document = (IHTMLDocument3)iHTMLDoc;
                if (document != null)
                {
                    IHTMLElement element = document.getElementById("content");
                    if (element != null)
                    {
                        // The results area stays hidden until a search has run, which keeps an
                        // empty list and message from showing on the first load.
                        if (neverSearched)
                        {
                            element.style.display = "none";
                        }
                        else
                        {
                            element.style.display = "block";
                        }
                    }

                    IHTMLElement elementSpellLink = document.getElementById("suggestedSpelling");
                    if (elementSpellLink != null)
                    {
                        // A null link hides the spelling block; otherwise the block is shown and
                        // the generated link HTML goes into its inner span.
                        if (htmlSuggestedSpellingLink == null)
                        {
                            elementSpellLink.style.display = "none";
                        }
                        else
                        {
                            elementSpellLink.style.display = "block";

                            IHTMLElement suggestionLink = document.getElementById("searchSuggestionLinkSpan");
                            if (suggestionLink != null)
                            {
                                suggestionLink.innerHTML = htmlSuggestedSpellingLink;
                            }
                        }
                    }
                    
                    IHTMLElement elementMsg = document.getElementById("resultsMsg");
                    if (elementMsg != null)
                    {
                        // With no results the message text comes from the NoTopicsFound resource;
                        // if that resource is missing the page's own text is left unchanged.
                        if (searchResultCount == 0)
                        {
                            try
                            {
                                elementMsg.className = "resultsHeader";
                                ResourceManager rm = new ResourceManager("Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes.SearchPanel", GetType().Assembly);
                                elementMsg.innerText = rm.GetString("NoTopicsFound", CultureInfo.InvariantCulture);
                            }
                            catch (MissingManifestResourceException)
                            {
                            }
                        }
                        else
                        {
                            elementMsg.className = "resultsHeader";
                            string message = elementMsg.innerText;
                            // The count replaces the page's xxxxxxx placeholder; with 12 results
                            // the text reads as before but with 12 where xxxxxxx stood.
                            message = message.Replace("xxxxxxx", searchResultCount.ToString(CultureInfo.InvariantCulture));
                            elementMsg.innerText = message;
                        }
                    }

                    IHTMLInputElement input = (IHTMLInputElement)document.getElementById("search_str");
                    if (input != null)
                    {
                        IHTMLElement2 element2 = (IHTMLElement2)input;
                        // Focus moves to the input only after a search, while the input still gets
                        // the last phrase so the user sees what was searched.
                        if (element2 != null && !neverSearched)
                            element2.focus();
                        input.value = searchPhrase;
                    }

                    IHTMLElement searchResults = document.getElementById("topicList");
                    if (searchResults != null)
                    {
                        // Puts the XHTML built by SetSearchResults into the topicList element.
                        searchResults.innerHTML = htmlSearchResults;
                    }
                }
            }
        }

        /// <summary>
        /// This method clears the history of browser panel
        /// </summary>
        public override void ClearHistory()
        {
            // Clearing every field and setting neverSearched makes the reload below render the
            // page as it looked before any search.
            searchPhrase = null;
            neverSearched = true;
            searchResultCount = 0;
            htmlSearchResults = null;
            htmlSuggestedSpellingLink = null;
            LoadPage();
        }
    }
}
