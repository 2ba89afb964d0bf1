namespace EasySaver
{
    using Intuit.Sb.Cdm;

    /// <summary>
    /// What the recommended-products widget is given: named company values and the item it
    /// recommends for.
    /// </summary>
    public class HTMLWidgetConfiguration
    {
        public HTMLWidgetConfigurationAceVariable[] AceVariableList { get; set; }

        public Item[] ItemList { get; set; }
    }

    public class HTMLWidgetConfigurationAceVariable
    {
        public string name { get; set; }

        public string value { get; set; }
    }
}
