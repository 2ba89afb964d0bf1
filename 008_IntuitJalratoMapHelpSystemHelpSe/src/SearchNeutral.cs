/*
 * Declares the data types that help search passes around: query input, result line items, event
 * arguments and delegates for results and server mode, a holder for a web request's read state,
 * and the ISearchNeutral contract that SearchEngine implements. A SearchQuery goes into DoSearch,
 * which answers with SearchLineItem entries. EnquiraLineItem, Status, SearchType and
 * ServerModeType carry richer results and outcomes, partly through GetResultsEventArgs and
 * GetServerModeEventArgs. The types are plain containers with public fields or pass-through
 * properties, and none of them validates its input.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;

namespace Intuit.Jalrato.Map.HelpSystem.HelpSearch
{
    /*
     * GetResultsEventArgs
     */
    /// <summary>
    /// Summary description for GetResultsEvent.
    /// </summary>
	[CLSCompliant(false)]
    public class GetResultsEventArgs: EventArgs   
    {
        public EnquiraResults collection;
        public Status result;
        public string searchEngineSource;
        public string keyword;
        public string HapTarget;

        /// <summary>
        /// The third and fourth parameters run opposite to the field order: searchKeyWord goes to
        /// keyword and searchEngineSource to searchEngineSource. Callers must therefore pass the
        /// keyword before the source.
        /// </summary>
        public GetResultsEventArgs(EnquiraResults collectionIn, Status resultIn, string searchKeyWord, string searchEngineSource, string hapTarget):
            base()
        {
            this.collection = collectionIn;
            this.result = resultIn;
            this.searchEngineSource = searchEngineSource;
            this.keyword = searchKeyWord;
            this.HapTarget = hapTarget;
        }

    }

    /*
     * GetServerModeEventArgs
     */
    /// <summary>
    /// Summary description for GetServerModeEvent.
    /// </summary>
	[CLSCompliant(false)]
    public class GetServerModeEventArgs: EventArgs   
    {
        public ServerModeType modeType;
        public GetServerModeEventArgs(ServerModeType getMode)
            :
            base()
        {
            this.modeType = getMode;
        }
    }

    [CLSCompliant(false)]
    public delegate void GetResultsEventHandler(object sender, GetResultsEventArgs e);

    [CLSCompliant(false)]
    public delegate void GetServerModeEventHandler(object sender, GetServerModeEventArgs e);

    public class RequestState
    {
        // This class stores the State of the request.
        private const int BufferSize = 1024;
        /// <summary>
        /// RequestData gathers decoded text and BufferRead takes up to 1024 raw bytes per read.
        /// StreamDecode is a UTF-8 Decoder, which holds an incomplete multi-byte character between
        /// calls, so text split across two reads still decodes correctly.
        /// </summary>
        public StringBuilder RequestData;
        public byte[] BufferRead;
        public WebRequest Request;
        public Stream ResponseStream;
        // Create Decoder for appropriate enconding type.
        public Decoder StreamDecode = System.Text.Encoding.UTF8.GetDecoder();
        public SearchType SearchType;
        public string HapTarget;

        /// <summary>
        /// Starts with Request and ResponseStream null, an empty text builder and a fresh buffer;
        /// the search type and HapTarget are stored as given.
        /// </summary>
        public RequestState(SearchType type, string hapTarget) {
            BufferRead = new byte[BufferSize];
            RequestData = new StringBuilder(String.Empty);
            Request = null;
            ResponseStream = null;
            this.SearchType = type;
            this.HapTarget = hapTarget;
        }
    }

    /// <summary>
    /// Summary description for SearchQueryQuery.
    /// </summary>
    public class SearchQuery
    {
        public string queryString;
        public QueryFilterCollection queryFilters;

        /// <summary>
        /// queryFilters is created empty so DoSearch can loop over it without a null check;
        /// queryString stays null until set.
        /// </summary>
        public SearchQuery() 
        {
            this.queryFilters = new QueryFilterCollection();
        }
    }

    /// <summary>
    /// Summary description for SearchLineItem.
    /// </summary>
	[CLSCompliant(false)]
    public class SearchLineItem
    {
        private HelpItemIconType icon;
        private String displayText;
        private String helpItemId;

        public HelpItemIconType Icon
        {
            get
            {
                return icon;
            }

            set
            {
                icon = value;
            }
        }

        public String DisplayText
        {
            get
            {
                return displayText;
            }

            set
            {
                displayText = value;
            }
        }

        public String HelpItemId
        {
            get
            {
                return helpItemId;
            }

            set
            {
                helpItemId = value;
            }
        }

        // Type definition constructor
        public SearchLineItem(HelpItemIconType icon, String displayText, String helpItemId)
        {
            // SearchEngine fills these with the help icon, a hit's title field and its upper-cased
            // helpitemid field.
            this.icon = icon;
            this.displayText = displayText;
            this.helpItemId = helpItemId;
        }
    }

    /// <summary>
    /// Summary description for EnquiraLineItem.
    /// </summary>
	[CLSCompliant(false)]
    public class EnquiraLineItem
    {
        private HelpItemIconType icon;
        private String displayText;
        private String link;
        private String description;
        private String contentLink;
        private SearchType type;
        private String hapID;
        private String helpItemID;

        public HelpItemIconType Icon
        {
            get
            {
                return icon;
            }

            set
            {
                icon = value;
            }
        }

        public String DisplayText
        {
            get
            {
                return displayText;
            }

            set
            {
                displayText = value;
            }
        }

        public String Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public String HapID
        {
            get
            {
                return hapID;
            }

            set
            {
                hapID = value;
            }
        }

        public String HelpItemID
        {
            get
            {
                return helpItemID;
            }

            set
            {
                helpItemID = value;
            }
        }


        public String Link
        {
            get
            {
                return link;
            }

            set
            {
                link = value;
            }
        }

        public String ContentLink
        {
            get
            {
                return contentLink;
            }

            set
            {
                contentLink = value;
            }
        }

        public SearchType SearchType
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        // Type definition constructor
        public EnquiraLineItem(HelpItemIconType icon, String displayText, String link, String desc, String content, SearchType type, String hapID, String helpItemID)
        {
            // Arguments map by position, with desc becoming Description and content becoming
            // ContentLink; nothing is checked for null.
            this.icon = icon;
            this.displayText = displayText;
            this.link = link;
            this.description = desc;
            this.contentLink = content;
            this.type = type;
            this.hapID = hapID;
            this.helpItemID = helpItemID;
        }
    }

    public enum SearchType
    {
        ALL, HELP, HOWTO ,COMMUNITY, TROUBLESHOOT, SERVERMODE, FEDERATED, ERROR, TOPIC
    }

    public enum Status
    {
        SUCCESS, INTERNETDOWN, SUPPORTSITEDOWN, OFFLINE, INTERNET_UNAVAILABLE, NO_RESULT
    }

    public enum ServerModeType
    {
        OFFLINE, COMINGLED, CATEGORICAL, NONE
    }

    /// <summary>
    /// SearchEngine implements DoSearch by running the query against its index, and it rethrows any
    /// failure instead of returning null.
    /// </summary>
    [CLSCompliant(false)]
    // Interface that all search engines need to implement
    public interface ISearchNeutral
    {
        // search input will be the string to be searched
        // return type is searchResults
        SearchResults DoSearch(SearchQuery query);
    };


}
