/*
 * Plain property bag that the alert config readers fill from one configuration entry and that
 * display code then reads. The visibility settings are strings, like the other fields.
 */
namespace QBProActiveView.AlertTemplates
{
    public class AlertTemplateItem
    {
        public string ID { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public string DialogTitle { get; set; }
        public string Header { get; set; }
        public string Body { get; set; }
        public string AdditionalContentLinkText { get; set; }
        public string AdditionalContentLinkTextVisibility { get; set; }
        public string AdditionalContentLink { get; set; }
        public string ActionButtonText { get; set; }
        public string Action { get; set; }
        public string IgnoreButtonText { get; set; }
        public string IgnoreButtonVisibility { get; set; }
        public string RemindLaterButtonText { get; set; }
        public string RemindLaterButtonVisibility { get; set; }
    }
}
