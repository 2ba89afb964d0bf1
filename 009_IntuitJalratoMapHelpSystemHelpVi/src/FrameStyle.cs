/*
 * Four values, None, Docked, Floating and Mini; None is zero and therefore the default.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public enum FrameStyle
    {
        None,
        Docked,
        Floating,
        Mini
    }
}
