/*
 * A void callback that receives the sending object and an ExecuteCommandEventArgs.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.JSCallableLibrary
{
    public delegate void ExecuteCommandEventHandler(object sender, ExecuteCommandEventArgs e);
}
