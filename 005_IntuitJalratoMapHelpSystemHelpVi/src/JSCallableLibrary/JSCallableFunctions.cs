using System;
using System.Collections.Specialized;
using System.Web;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Configuration;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary
{
	/// <summary>
	/// ComVisible so script in the hosted browser can call these methods through COM.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class JSCallableFunctions: IJSCallableFunctions
	{
		/// <summary>
		/// SearchTopics event
		/// </summary>
		public static event SearchTopicsEventHandler OnSearchTopics;

		/// <summary>
		/// ExecuteCommand Event
		/// </summary>
		public static event ExecuteCommandEventHandler OnExecuteCommand;

		/// <summary>
		/// ShowTopic Event
		/// </summary>
		public static EventHandler<ShowTopicEventArgs> OnShowTopic;

		/// <summary>
		/// Get string value from ValueRetriever
		/// </summary>
		/// <param name="valueName">Name of the value to retrieve</param>
		/// <returns></returns>
		public string GetStringValue(string valueName)
		{
			// With no ValueRetriever instance the caller gets an empty string, never null.
			ValueRetriever configurationVal = ValueRetriever.GetInstance();
			if (configurationVal != null)
				return configurationVal.GetStringValue(valueName);

			return "";
		}

		/// <summary>
		/// Evaluate Condition
		/// </summary>
		/// <param name="condition">Condition expression to evaluate</param>
		public bool EvaluateCondition(string condition)
		{
			ConditionEvaluator conditionEvaluator = ConditionEvaluator.GetInstance();
            // Without an evaluator every condition counts as false.
            return conditionEvaluator != null && conditionEvaluator.EvaluateExpression(condition);
		}

		/// <summary>
		/// Opens the help topic given the helpItemId
		/// </summary>
		/// <param name="helpItemId">helpItemId</param>
		public void ShowTopic(string helpItemId)
		{
			// A handler must be attached first: invoking the static delegate while it is null
			// throws NullReferenceException. The same holds for the two events below.
			OnShowTopic(this, new ShowTopicEventArgs(helpItemId));
		}

		/// <summary>
		/// Searches for help topic and displays the search results
		/// </summary>
		/// <param name="searchQuery"> string to search for</param>
		public void SearchTopics(string searchQuery)
		{
			OnSearchTopics(this, new SearchTopicsEventArgs(searchQuery));
		}

		/// <summary>
		/// Run FenriVex Command
		/// </summary>
		/// <param name="qbCommand">FenriVex command to be executed</param>
		public void RunQBCommand(string qbCommand)
		{
            OnExecuteCommand(this, new ExecuteCommandEventArgs(qbCommand));
		}

        /// <summary>
        /// Open URL
        /// </summary>
        /// <param name="url">URL to be opened in browser window</param>
        public void QBURL(string url)
        {
            String qbCommand = "qbw:openbrowserbywndstate?url=";

            // Rewriting happens only when '?' appears after position 0. A URL with no query, or
            // one starting with '?', is passed through unchanged.
            int index = url.IndexOf("?");
            if (index > 0)
            {
                String params1 = url.Substring(0, index + 1);
                String params2 = url.Substring(index + 1, url.Length - index - 1);
                // The whole URL becomes the value of url= in the command. The first parameter is
                // joined with nothing. Later hideurl/external keys are joined with a real '&' so
                // they become command parameters; any other key is joined with "%26" so it stays
                // inside the URL. Example: "p?a=1&b=2&hideurl=1" becomes "p?a=1%26b=2&hideurl=1".
                NameValueCollection paramsCollection = HttpUtility.ParseQueryString(params2);

                String paramEncodeChar = string.Empty;

                for (int i = 0; i < paramsCollection.Count; i++)
                {
                    String key = paramsCollection.GetKey(i);
                    // Entries without '=' come back with a null key and are dropped.
                    if (key != null)
                    {
                        switch (key.ToLower())
                        {
                            case "hideurl":
                            case "external":
                                if (i > 0)
                                {
                                    paramEncodeChar = "&";
                                }
                                break;
                            default:
                                // Change double encoded browser form params to single encoded.
                                if (i > 0)
                                {
                                    paramEncodeChar = "%26";
                                }
                                break;
                        }

                        // Values are appended as ParseQueryString decoded them; they are not
                        // re-encoded.
                        params1 += paramEncodeChar + key + "=" + paramsCollection.Get(i);
                    }
                }

                url = params1;
            }

            qbCommand += url;
            OnExecuteCommand(this, new ExecuteCommandEventArgs(qbCommand));
        }
        
        /// <summary>
        /// Gets HelpTopicTitle for the given help_item_id(hapid)
        /// </summary>
        /// <param name="hapid"> HapId of the topic </param>

        public string GetHelpTopicTitle(string hapid)
        {
            if (string.IsNullOrEmpty(hapid))
                return "";
            // A missing title becomes an empty string so script never receives null.
            string title = Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager.DataAccessManager.GetTopicTitleFromHapId(hapid);
            if (title == null)
                title = "";
            return title;
        }
    }
}
