using System;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.ViewModel;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.JSCallableLibrary
{
    /// <summary>
    /// The script functions of the Help Article window's pages: those of the help viewer, with topics
    /// shown in this window, and the calls that open federated and community articles.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class JSCallableFunctions : HelpViewer.JSCallableLibrary.JSCallableFunctions, IJSCallableFunctions
    {
        public new static EventHandler<ShowTopicEventArgs> OnShowTopic;

        /// <summary>Raised with the address of an article page to show.</summary>
        public static EventHandler<ShowTopicEventArgs> OnShowFederatedTopicURL;

        public new void ShowTopic(string helpItemId)
        {
            OnShowTopic?.Invoke(this, new ShowTopicEventArgs(helpItemId));
        }

        /// <summary>Fetches a federated article from the help service; it is shown once it arrives.</summary>
        public void ShowFederatedTopic(string link, string hapId, string helpItemId)
        {
            IntegratedHelpViewModel.Instance.FetchHelpItemResult(link, SearchType.TOPIC, helpItemId);
        }

        public void ShowTopicURL(string link, string urlPosition)
        {
            OnShowFederatedTopicURL?.Invoke(this, new ShowTopicEventArgs(link));
        }

        public void ShowTopicURLCommunity(string link, string urlPosition)
        {
            IntegratedHelpViewModel.Instance.FetchHelpItemResult(link + ".json", SearchType.COMMUNITY, urlPosition);
        }
    }

    public class ShowTopicEventArgs : HelpViewer.JSCallableLibrary.ShowTopicEventArgs
    {
        public ShowTopicEventArgs(String helpItemID) : base(helpItemID)
        {
        }
    }

    public class SearchTopicsEventArgs : HelpViewer.JSCallableLibrary.SearchTopicsEventArgs
    {
        public SearchTopicsEventArgs(String query) : base(query)
        {
        }
    }

    public class ExecuteCommandEventArgs : HelpViewer.JSCallableLibrary.ExecuteCommandEventArgs
    {
        public ExecuteCommandEventArgs(String command) : base(command)
        {
        }
    }
}
