using System.Windows.Forms;
using System.Runtime.InteropServices;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Support;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Logging;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary
{
    public delegate void ExecuteCommandEventHandler(object sender, ExecuteCommandEventArgs e);
    public delegate void SearchTopicsEventHandler(object sender, SearchTopicsEventArgs e);

    /// <summary>
    /// The interface is exposed through IDispatch so that page scripts can call these members by
    /// name at run time.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IJSCallableFunctions
    {

        /// <summary>
        /// Call back to return Help Engine properties
        /// </summary>
        /// <param name="valueName">Any Help Engine property to return a string representation of the property.</param>
        string GetStringValue(string valueName);

        /// <summary>
        /// Evaluate the condition as passed from JS.
        /// </summary>
        /// <param name="condition">Condition to be evaluted by the help viewer engine.</param>
        bool EvaluateCondition(string condition);

        /// <summary>
        /// Invoke the viewer to display Help.
        /// </summary>
        /// <param name="helpItemId">Any valid help item id.</param>
        void ShowTopic(string helpItemId);

        /// <summary>
        /// Invoke the viewer to search.
        /// </summary>
        /// <param name="searchQuery">Query string to search.</param>
        void SearchTopics(string searchQuery);

        /// <summary>
        /// Invoke the viewer to execure QB command.
        /// </summary>
        /// <param name="qbCommand">QB command to execute.</param>
        void RunQBCommand(string qbCommand);

        /// <summary>
        /// Invoke the viewer to execute a QB URL.
        /// </summary>
        /// <param name="url">QB URL to execute.</param>
        void QBURL(string url);

        /// <summary>
        /// Gets the help topic for the hapid
        /// </summary>
        /// <param name="hapId">hapid to find </param>
        /// <returns>Title of the topic</returns>
        string GetHelpTopicTitle(string hapId);
    }
}
