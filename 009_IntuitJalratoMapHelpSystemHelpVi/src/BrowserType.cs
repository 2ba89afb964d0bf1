/*
 * Four named values, Rtl, Search, Topic and Community, numbered zero to three.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public enum BrowserType
    {
        Rtl,
        Search,
        Topic,
        Community
    }
}
