using System;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using System.Text;
using System.Collections.Generic;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Data
{
    /// <summary>
    /// An XhtmlGenerator that handles search functions. Because we are building xhtml to display from the search
    /// function we use this class to build the xhtml tables.
    /// </summary>
    [System.CLSCompliant(false)]
    public class XhtmlGenerator
    {
        /// <summary>
        /// Backslashes are doubled first so the backslashes added by the later replacements are not
        /// doubled again; null is returned unchanged.
        /// </summary>
        private static string EscapeJavascriptString(string inStr)
        {
            string outStr = inStr;


            if (outStr != null)
            {
                outStr = outStr.Replace("\\", "\\\\");
                outStr = outStr.Replace("'", "\\'");
                outStr = outStr.Replace("\"", "\\\"");
                // In a JavaScript string "\<" still reads as "<", but the raw text never holds a
                // literal angle bracket.
                outStr = outStr.Replace("<", "\\<");
                outStr = outStr.Replace(">", "\\>");
            }

            return outStr;
        }

        /// <summary>
        /// Encodes a value as the body of a single-quoted JavaScript string inside an event handler attribute.
        /// </summary>
        private static string EncodeScriptArgument(string value)
        {
            // Null comes back as an empty string, so a missing id still yields a well-formed call
            // with an empty argument.
            return System.Web.HttpUtility.JavaScriptStringEncode(value);
        }

        /// <summary>
        /// Encodes a value as the body of a single-quoted JavaScript string inside a javascript: href.
        /// </summary>
        private static string EncodeScriptUrlArgument(string value)
        {
            // A javascript: href is percent-decoded before it runs, so "%" must survive that step;
            // "50%" is written as "50%25" and reaches the script as "50%".
            return EncodeScriptArgument(value).Replace("%", "%25");
        }

        /// <summary>
        /// Generates an Xhtml table for suggested spelling. If the suggestedSpelling paramenter
        /// is null then the returned string will be null as well.
        /// 
        /// Note that the suggest spelling will not be html encoded, but the text copied into the search
        /// textbox will be encoded.
        /// </summary>
        /// <param name="suggestedSpelling">The string to suggest</param>
        /// <returns>An xhtml string with the suggested spelling</returns>
        public static string GenerateXhtmlForSuggestedSpelling(string suggestedSpelling)
        {
            // A null suggestion returns null rather than an empty string; an empty suggestion
            // still produces a link with no text.
            string xhtmlSuggestedSpelling = null;
            StringBuilder sb = new StringBuilder();

            if (suggestedSpelling != null)
            {
                // HTML encoding runs before script escaping, so "a<b" becomes "a&lt;b" and no raw
                // "<" reaches EscapeJavascriptString.
                string encodedString = System.Web.HttpUtility.HtmlEncode(suggestedSpelling);

                sb.Append("<a href=\"javascript:searchQuery('");
                sb.Append(EscapeJavascriptString(encodedString));
                sb.Append("')\">");
                sb.Append(encodedString);
                sb.Append("</a>");
                
                xhtmlSuggestedSpelling = sb.ToString();
            }
            return xhtmlSuggestedSpelling;
        }

        /// <summary>
        /// Create an XHTML snippet with the items in the Search Results list.
        /// </summary>
        /// <param name="searchResults">List of search information that will be returned as the generated xhtml.</param>
        /// <returns>XHTML formatted with the parameters.</returns>
        public static string GenerateXhtmlForSearch(SearchResults searchResults)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<table class=\"searchContent\">");

            // searchResults must not be null; an empty itemList yields an empty table with only
            // the opening and closing tags.
            foreach (SearchLineItem lineItem in searchResults.itemList)
            {
                sb.Append("<tr>");

                string imgSrc;
                string imgAlt;
                // This icon mapping is repeated in GenerateXhtmlForRtl; changing only one gives
                // the two lists different icons.
                switch (lineItem.Icon)
                {
                    case HelpItemIconType.FORUM:
                        imgSrc = "icon_forum.gif";
                        imgAlt = "Forum Icon";
                        break;
                    case HelpItemIconType.INFO:
                        imgSrc = "icon_info.gif";
                        imgAlt = "Info Icon";
                        break;
                    case HelpItemIconType.INTUIT_KB:
                        imgSrc = "icon_search.gif";
                        imgAlt = "Search Icon";
                        break;
                    case HelpItemIconType.VIDEO:
                        imgSrc = "icon_video.gif";
                        imgAlt = "Video Icon";
                        break;
                    case HelpItemIconType.WIZARD:
                        imgSrc = "icon_help.gif";
                        imgAlt = "Help Icon";
                        break;
                    case HelpItemIconType.ONLINE:
                        imgSrc = "icon_bolt.gif";
                        imgAlt = "Online Icon";
                        break;
                    // An unknown icon type still emits a row, with the image source "images/ " and
                    // a one-space alt text.
                    default:
                        imgSrc = " ";
                        imgAlt = " ";
                        break;
                }

                // The onclick attribute uses plain script encoding, while the href on the next
                // line also escapes "%" because it is a URL; the display text is only
                // HTML-encoded.
                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  <td class=\"searchIcon\"><img src=\"images/{0}\" alt=\"{1}\" onclick=\"javascript:ShowTopic('{2}');\" style=\"cursor:hand;\"/></td>",
                    imgSrc, imgAlt, EncodeScriptArgument(lineItem.HelpItemId)));

                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  <td class=\"searchLink\"><a href=\"javascript:ShowTopic('{0}');\">{1}</a></td>",
                    EncodeScriptUrlArgument(lineItem.HelpItemId), System.Web.HttpUtility.HtmlEncode(lineItem.DisplayText)));

                sb.Append("</tr>");
            }

            sb.Append("</table>");

            return sb.ToString();
        }

        /// <summary>
        /// Converts <paramref name="itemList"/> to an XHTML fragment.
        /// </summary>
        /// <param name="itemList">Related topic items to convert to XHTML</param>
        /// <returns>The items converted to an XHTML table</returns>
        public static string GenerateXhtmlForRtl(RtlLineItemCollection itemList)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<table class=\"searchContent\">");

            foreach(RtlLineItem lineItem in itemList)
            {
                string clickFunctionToCall;
                string clickParameter;
                sb.Append("<tr>");

                // Item types outside the three handled cases leave both the function name and its
                // argument empty.
                clickFunctionToCall = "";
                clickParameter = "";

                string imgSrc;
                string imgAlt;
                switch (lineItem.Icon)
                {
                    case HelpItemIconType.FORUM:
                        imgSrc = "icon_forum.gif";
                        imgAlt = "Forum Icon";
                        break;
                    case HelpItemIconType.INFO:
                        imgSrc = "icon_info.gif";
                        imgAlt = "Info Icon";
                        break;
                    case HelpItemIconType.INTUIT_KB:
                        imgSrc = "icon_search.gif";
                        imgAlt = "Search Icon";
                        break;
                    case HelpItemIconType.VIDEO:
                        imgSrc = "icon_video.gif";
                        imgAlt = "Video Icon";
                        break;
                    case HelpItemIconType.WIZARD:
                        imgSrc = "icon_help.gif";
                        imgAlt = "Help Icon";
                        break;
                    case HelpItemIconType.ONLINE:
                        imgSrc = "icon_bolt.gif";
                        imgAlt = "Online Icon";
                        break;
                    default:
                        imgSrc = " ";
                        imgAlt = " ";
                        break;
                }

                switch (lineItem.ItemType)
                {
                    // CONCEPT and TASK both open the topic by its id; only URL items go through
                    // QBURL with RedirectUrl.
                    case HelpItemType.CONCEPT:
                        clickFunctionToCall = "ShowTopic";
                        clickParameter = lineItem.HelpItemId;
                        break;
                    case HelpItemType.TASK:
                        clickParameter = lineItem.HelpItemId;
                        clickFunctionToCall = "ShowTopic";
                        break;
                    case HelpItemType.URL:
                        clickFunctionToCall = "QBURL";
                        clickParameter = lineItem.RedirectUrl;
                        break;                   
                }

                // The function name is inserted unencoded; it only ever holds one of the literals
                // set in the switch above.
                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  <td class=\"searchIcon\"><img src=\"images/{0}\" alt=\"{1}\"  onclick=\"javascript:{2}('{3}');\" style=\"cursor:hand;\"/></td>",
                    imgSrc, imgAlt, clickFunctionToCall, EncodeScriptArgument(clickParameter)));

                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  <td class=\"searchLink\"><a href=\"javascript:{0}('{1}');\">{2}</a></td>",
                                        clickFunctionToCall, EncodeScriptUrlArgument(clickParameter), System.Web.HttpUtility.HtmlEncode(lineItem.DisplayText)));

                sb.Append("</tr>");
            }

            sb.Append("</table>");

            return sb.ToString();
        }
    }
}
