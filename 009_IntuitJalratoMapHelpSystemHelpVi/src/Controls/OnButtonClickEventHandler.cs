/*
 * A void callback that receives the sending object and an OnButtonClickEventArgs.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls
{
    public delegate void OnButtonClickEventHandler(object sender, OnButtonClickEventArgs e);
}
