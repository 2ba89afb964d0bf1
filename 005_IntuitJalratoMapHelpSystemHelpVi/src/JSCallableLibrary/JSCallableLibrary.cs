/*
 * Event argument types that each carry one public string: a help item id to show, a search query,
 * or a command to execute. TopicPanel's OnShowTopic handler resolves helpItemID through
 * DataAccessManager.UrlFromHelpItemId and navigates only when a URL comes back.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using mshtml;
using MSHTMLHost;
 
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch.IndexingService;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary
{
	/// <summary>
	/// Arguments to request a help topic show.
	/// </summary>
    public class ShowTopicEventArgs : EventArgs
    {
        public String helpItemID;

        public ShowTopicEventArgs(String helpItemID)
        {
            this.helpItemID = helpItemID;
        }
    }

    public class SearchTopicsEventArgs : EventArgs
    {
        public String searchQuery;

        public SearchTopicsEventArgs(String query)
        {
            this.searchQuery = query;
        }
    }

	public class ExecuteCommandEventArgs : EventArgs
	{
		public String command;

		public ExecuteCommandEventArgs(String Command)
		{
			command = Command;
		}
	}
}
