namespace WpfQBTemplateEditor
{
    /// <summary>
    /// The form template the template editor works on; the bridge only holds it for the host.
    /// </summary>
    public class QBTemplateData
    {
    }
}
