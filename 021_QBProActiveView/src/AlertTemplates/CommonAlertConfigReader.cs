namespace QBProActiveView.AlertTemplates
{
    /// <summary>
    /// Copies one alert's configured values into its display item; the specialised readers start
    /// from this and overwrite what their alert changes.
    /// </summary>
    internal class CommonAlertConfigReader
    {
        public CommonAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
        {
            alertItem.ID = currAlert.ID;
            alertItem.State = currAlert.AlertState;
            alertItem.Type = currAlert.Type;
            alertItem.DialogTitle = currAlert.DialogTitle;
            alertItem.Header = currAlert.Header;
            alertItem.Body = currAlert.Body;
            alertItem.AdditionalContentLinkText = currAlert.AdditionalContentLinkText;
            alertItem.AdditionalContentLinkTextVisibility = GetVisibility(currAlert.AdditionalContentLinkText);
            alertItem.AdditionalContentLink = currAlert.AdditionalContentLink;
            alertItem.ActionButtonText = currAlert.ActionButtonText;
            alertItem.Action = currAlert.Action;
            alertItem.IgnoreButtonText = currAlert.IgnoreBtnText;
            alertItem.IgnoreButtonVisibility = GetVisibility(currAlert.IgnoreBtnText);
            alertItem.RemindLaterButtonText = currAlert.RemindLaterBtnText;
            alertItem.RemindLaterButtonVisibility = GetVisibility(currAlert.RemindLaterBtnText);
        }

        // A link or button with no text in the configuration is not shown.
        private static string GetVisibility(string text)
        {
            return string.IsNullOrEmpty(text) ? "Collapsed" : "Visible";
        }
    }
}
