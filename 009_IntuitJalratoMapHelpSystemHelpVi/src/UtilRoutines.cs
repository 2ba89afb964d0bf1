/*
 * Helpers of the Help Article window: tracking written through the configuration store, the
 * mapping from a help item's type to the search type used for fetches and feedback, and the shared
 * back colour.
 */
using System.Drawing;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Data;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public static class UtilRoutines
    {
        /// <summary>Records a help event for the program: the value named after the event holds its data.</summary>
        public static void DoTracking(string eventName, string data)
        {
            // The event name serves as the key and the data as its value.
            ValueRetriever.GetInstance().UpdateStringValue(eventName, data);
        }

        public static SearchType GetSearchType(HelpType helpType)
        {
            switch (helpType)
            {
                case HelpType.SUPPORTED: return SearchType.HELP;
                case HelpType.HOWTO: return SearchType.HOWTO;
                // Federated items become TOPIC, the type that IntegratedHelpModel saves into
                // qb_temp.zip.
                case HelpType.FEDERATED: return SearchType.TOPIC;
                case HelpType.TROUBLESHOOT: return SearchType.TROUBLESHOOT;
                case HelpType.COMMUNITY: return SearchType.COMMUNITY;
                // Any other help type maps to ERROR.
                default: return SearchType.ERROR;
            }
        }
    }

    public static class CommonConstants
    {
        /// <summary>
        /// Used both when BottomEndPanel is built and when SkinFeedbackBox runs.
        /// </summary>
        public static readonly Color TOPICDETAILS_VIEWER_BACK_COLOR = Color.FromArgb(240, 240, 240);
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls
{
    public class OnButtonClickEventArgs : System.EventArgs
    {
    }
}
