/*
 * Event data holding a link string, a Status, a SearchType, a search keyword and a target string.
 * The constructor copies each argument into a public, writable field, so handlers can read or
 * replace any of them.
 */
using System;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
    /// <summary>
    /// Summary description for GetFirstLinkEventArgs.
    /// </summary>
    public class GetFirstLinkEventArgs : EventArgs
    {
        public string firstItemLink;
        public Status status;
        public SearchType type;
        public string searchKeyWord;
        public string HapTarget;

        public GetFirstLinkEventArgs(string collectionIn, Status statusIn, 
            SearchType type, string searchKeyWord, string hapTarget)
        {
            // The link comes in through the parameter named collectionIn.
            this.firstItemLink = collectionIn;
            status = statusIn;
            this.type = type;
            this.searchKeyWord = searchKeyWord;
            this.HapTarget = hapTarget;
        }
    }
}
