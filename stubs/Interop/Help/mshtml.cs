// Stand-in for the MSHTML document object model of Internet Explorer's browser: the interfaces and
// members the help panes use, kept over an HtmlAgilityPack document by the browser stand-in
// (AxSHDocVw.cs), which shows the page again whenever the script changes it.
using System;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace mshtml
{
    public interface IHTMLLocation
    {
        string href { get; }
    }

    public interface IHTMLStyle
    {
        string display { get; set; }
    }

    public interface IHTMLDocument2
    {
        IHTMLLocation location { get; }

        string title { get; }

        /// <summary>
        /// In MSHTML this is the page's window object, which the host can use to call script
        /// functions. HTMLDocumentClass instead returns a new, empty object on every read.
        /// </summary>
        object Script { get; }
    }

    public interface IHTMLDocument3
    {
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLElement
    {
        IHTMLStyle style { get; }

        string innerHTML { get; set; }

        string innerText { get; set; }

        string className { get; set; }
    }

    public interface IHTMLElement2
    {
        void focus();
    }

    public interface IHTMLInputElement
    {
        string value { get; set; }
    }

    /// <summary>A loaded page: its URL, its parsed HTML and the browser that shows it.</summary>
    public class HTMLDocumentClass : IHTMLDocument2, IHTMLDocument3, IHTMLLocation
    {
        internal HTMLDocumentClass(AxSHDocVw.AxWebBrowser browser, string url, string html)
        {
            Browser = browser;
            href = url;
            Html = new HtmlDocument();
            Html.LoadHtml(html ?? "");
        }

        internal AxSHDocVw.AxWebBrowser Browser { get; }

        public HtmlDocument Html { get; }

        public string href { get; }

        public IHTMLLocation location => this;

        public string title => HtmlEntity.DeEntitize(Html.DocumentNode.SelectSingleNode("//title")?.InnerText ?? "").Trim();

        /// <summary>The page's script object; its functions are not reachable by name from outside.</summary>
        public object Script => new object();

        public IHTMLElement getElementById(string v)
        {
            HtmlNode node = Html.GetElementbyId(v);
            return node == null ? null : new HTMLElementClass(this, node);
        }
    }

    public class HTMLElementClass : IHTMLElement, IHTMLElement2, IHTMLInputElement, IHTMLStyle
    {
        private static readonly Regex sDisplay = new Regex(@"display\s*:\s*([^;]*);?", RegexOptions.IgnoreCase);
        private readonly HTMLDocumentClass mDocument;

        internal HTMLElementClass(HTMLDocumentClass document, HtmlNode node)
        {
            mDocument = document;
            Node = node;
        }

        public HtmlNode Node { get; }

        public IHTMLStyle style => this;

        public string display
        {
            get { return DisplayOf(Node); }
            set
            {
                string rest = sDisplay.Replace(Node.GetAttributeValue("style", ""), "").Trim();
                Node.SetAttributeValue("style", "display:" + value + (rest.Length > 0 ? ";" + rest : ""));
                Changed();
            }
        }

        public string innerHTML
        {
            get { return Node.InnerHtml; }
            set { Node.InnerHtml = value ?? ""; Changed(); }
        }

        public string innerText
        {
            get { return HtmlEntity.DeEntitize(Node.InnerText); }
            set
            {
                Node.RemoveAllChildren();
                Node.AppendChild(Node.OwnerDocument.CreateTextNode(HtmlEntity.Entitize(value ?? "")));
                Changed();
            }
        }

        public string className
        {
            get { return Node.GetAttributeValue("class", ""); }
            set { Node.SetAttributeValue("class", value); Changed(); }
        }

        public string value
        {
            get { return HtmlEntity.DeEntitize(Node.GetAttributeValue("value", "")); }
            set { Node.SetAttributeValue("value", HtmlEntity.Entitize(value ?? "")); Changed(); }
        }

        public void focus()
        {
            mDocument.Browser.FocusNode(Node);
        }

        public static string DisplayOf(HtmlNode node)
        {
            Match m = sDisplay.Match(node.GetAttributeValue("style", ""));
            return m.Success ? m.Groups[1].Value.Trim() : "";
        }

        private void Changed()
        {
            mDocument.Browser.Render();
        }
    }
}
