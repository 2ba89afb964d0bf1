/*
 * Four values, None, RtlAndSearchAndFullTopic, SearchAndFullTopic and MinimalTopicOnly; None is
 * zero and therefore the default.
 */
namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub
{
    public enum PanelLayout
    {
        None,
        RtlAndSearchAndFullTopic,
        SearchAndFullTopic,
        MinimalTopicOnly
    }
}
