/*
 * Three values, ALL, HELP and COMMUNITY; ALL is zero and therefore the default.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public enum HelpSourceType
    {
        ALL,
        HELP,
        COMMUNITY
    }
}
