using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.JSCallableLibrary
{
    /// <summary>
    /// Exposed through IDispatch so script in web help pages can call these members by name at run
    /// time; renaming or reordering members changes what pages see.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IJSCallableFunctions
    {
        /// <summary>
        /// Gets the value of the string from input name
        /// to name-pair values passed to the class.
        /// </summary>
        /// <param name="valueName">Name of the value.</param>
        /// <returns>String.</returns>
        string GetStringValue(string valueName);

        /// <summary>
        /// Evaluates the condition string against the data with which the class
        /// was initialized.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>Boolean.</returns>
        bool EvaluateCondition(string condition);

        /// <summary>
        /// Shows the topic.
        /// </summary>
        /// <param name="helpItemId">The help item id.</param>
        void ShowTopic(string helpItemId);

        /// <summary>
        /// Shows the federated topic.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <param name="hapId">The hap id.</param>
        /// <param name="helpItemId">The help item id.</param>
        void ShowFederatedTopic(string link, string hapId, string helpItemId);

        /// <summary>
        /// Searches the topics.
        /// </summary>
        /// <param name="searchQuery">The search query.</param>
        void SearchTopics(string searchQuery);

        /// <summary>
        /// Runs the QB command.
        /// </summary>
        /// <param name="qbCommand">The qb command.</param>
        void RunQBCommand(string qbCommand);

        /// <summary>
        /// QBs the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        void QBURL(string url);

        /// <summary>
        /// Gets the help topic title.
        /// </summary>
        /// <param name="hapId">The hap id.</param>
        /// <returns>System.String.</returns>
        string GetHelpTopicTitle(string hapId);

        /// <summary>
        /// Shows the topic URL.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <param name="urlPosition">The URL position.</param>
        void ShowTopicURL(string link, string urlPosition);

        /// <summary>
        /// Shows the topic URL community.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <param name="urlPosition">The URL position.</param>
        void ShowTopicURLCommunity(string link, string urlPosition);
    }
}
