/*
 * A void callback that receives the sending object and a GetHelpItemResultEventArgs.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
    public delegate void GetHelpItemResultEventHandler(object sender, GetHelpItemResultEventArgs e);
}
