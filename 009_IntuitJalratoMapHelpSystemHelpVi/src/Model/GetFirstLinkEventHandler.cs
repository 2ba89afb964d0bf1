namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
    /// <summary>
    /// The Get First Link event handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event args.</param>
    public delegate void GetFirstLinkEventHandler(object sender, GetFirstLinkEventArgs e);
}
