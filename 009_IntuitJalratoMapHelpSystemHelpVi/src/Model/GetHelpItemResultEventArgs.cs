/*
 * Event data holding a help item result string, its Status, its SearchType and a URL position
 * string. The constructor copies its four arguments into public fields, which any handler can also
 * overwrite.
 */
using System;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
	/// <summary>
	/// Summary description for GetHelpItemResultEventArgs.
	/// </summary>
	public class GetHelpItemResultEventArgs : EventArgs
	{
		public string helpItemResult;
		public Intuit.Jalrato.Map.HelpSystem.HelpSearch.Status status;
        public Intuit.Jalrato.Map.HelpSystem.HelpSearch.SearchType type;
        public string urlPosition;

		public GetHelpItemResultEventArgs(string helpItemResult, Status statusIn, 
            Intuit.Jalrato.Map.HelpSystem.HelpSearch.SearchType type, string UrlPosition)
		{
			this.helpItemResult = helpItemResult;
			status = statusIn;
            this.type = type;
            urlPosition = UrlPosition;
		}
	}
}
