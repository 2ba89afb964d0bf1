/*
 * A void callback that receives the sending object and a SearchTopicsEventArgs.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.JSCallableLibrary
{
    public delegate void SearchTopicsEventHandler(object sender, SearchTopicsEventArgs e);
}
