namespace Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Model
{
    /// <summary>
    /// The switch mode event handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event args.</param>
    public delegate void SwitchModeEventHanlder(object sender, SwitchModeEventArgs e);
}
