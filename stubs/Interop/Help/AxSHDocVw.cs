// Stand-in for Internet Explorer's ActiveX WebBrowser control (AxSHDocVw.AxWebBrowser), which has no
// engine on this machine. It fetches about:blank, file: URLs and plain paths (letter case ignored, as on
// Windows), URLs of protocols registered through UrlMon.InternetSession and http: URLs; keeps the
// back/forward history; raises DocumentComplete, NavigateError, CommandStateChange, NewWindow2 and the
// WindowSet* events; shows the page's text with its links, images and fields; runs the small part of
// page script the help pages use (calls of window.external and of the page's own one-line functions,
// window.open, assignments to an element's text or display, inline scripts); gives the mshtml DOM
// (mshtml.cs) through HtmlAgilityPack. Print records the page in PrintedPages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlAgilityPack;
using mshtml;

namespace AxSHDocVw
{
    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    public class DWebBrowserEvents2_NavigateErrorEvent
    {
        public object pDisp;
        public object uRL;
        public object statusCode;
        public bool cancel;

        public DWebBrowserEvents2_NavigateErrorEvent(object pDisp, object uRL, object statusCode)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
            this.statusCode = statusCode;
        }
    }

    public class DWebBrowserEvents2_CommandStateChangeEvent
    {
        public int command;
        public bool enable;

        public DWebBrowserEvents2_CommandStateChangeEvent(int command, bool enable)
        {
            this.command = command;
            this.enable = enable;
        }
    }

    public class DWebBrowserEvents2_NewWindow2Event
    {
        public object ppDisp;
        public bool cancel;
    }

    public class DWebBrowserEvents2_WindowSetSizeEvent
    {
        public int value;

        public DWebBrowserEvents2_WindowSetSizeEvent(int value)
        {
            this.value = value;
        }
    }

    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
    public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);
    public delegate void DWebBrowserEvents2_CommandStateChangeEventHandler(object sender, DWebBrowserEvents2_CommandStateChangeEvent e);
    public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);
    public delegate void DWebBrowserEvents2_WindowSetSizeEventHandler(object sender, DWebBrowserEvents2_WindowSetSizeEvent e);

    /// <summary>A page sent to the printer: its address and the text that was printed.</summary>
    public class PrintedPage
    {
        public string Url;
        public string Text;
    }

    /// <summary>
    /// This AxWebBrowser is a Windows Forms Panel that lays the page out as labels, links, pictures
    /// and boxes in a FlowLayoutPanel. The real AxWebBrowser is an AxHost wrapping Internet
    /// Explorer's rendering engine.
    /// </summary>
    public class AxWebBrowser : Panel
    {
        private static readonly Regex sCall = new Regex(@"^(?:javascript:)?\s*([\w.]+)\s*\((.*)\)\s*$", RegexOptions.Singleline);
        private readonly List<string> mHistory = new List<string>();
        private int mIndex = -1;
        private HTMLDocumentClass mDocument;
        private readonly FlowLayoutPanel mView = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
        private readonly Dictionary<HtmlNode, Control> mControls = new Dictionary<HtmlNode, Control>();

        /// <summary>Every page printed by any browser, oldest first.</summary>
        public static readonly List<PrintedPage> PrintedPages = new List<PrintedPage>();

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
        public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;
        public event DWebBrowserEvents2_CommandStateChangeEventHandler CommandStateChange;
        public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;
        public event DWebBrowserEvents2_WindowSetSizeEventHandler WindowSetHeight;
        public event DWebBrowserEvents2_WindowSetSizeEventHandler WindowSetWidth;
        public event DWebBrowserEvents2_WindowSetSizeEventHandler WindowSetLeft;
        public event DWebBrowserEvents2_WindowSetSizeEventHandler WindowSetTop;

        public AxWebBrowser()
        {
            Controls.Add(mView);
            mView.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowMenu(e.Location); };
        }

        /// <summary>The doc host that gives pages window.external and allows the context menu.</summary>
        public MSHTMLHost.IDocHostUIHandler DocHostUIHandler { get; set; }

        public bool RegisterAsBrowser { get; set; }

        public object Application => this;

        public object Document => mDocument;

        public string LocationURL => mDocument?.href ?? "";

        /// <summary>The text of the page as it is shown.</summary>
        public string DocumentText => mDocument == null ? "" : TextOf(mDocument.Html.DocumentNode).Trim();

        /// <summary>
        /// Here the page is fetched, its scripts run and it is laid out before Navigate returns, so
        /// DocumentComplete or NavigateError is raised during the call. The real control navigates
        /// asynchronously and raises these events later from the message loop.
        /// </summary>
        public void Navigate(string url)
        {
            Load(url, true);
        }

        public void GoBack()
        {
            if (mIndex > 0)
                Load(mHistory[--mIndex], false);
        }

        public void GoForward()
        {
            if (mIndex < mHistory.Count - 1)
                Load(mHistory[++mIndex], false);
        }

        /// <summary>
        /// Only OLECMDID_PRINT does anything here, and it only adds the page to PrintedPages,
        /// whatever the exec option says. The real control carries out every command it supports
        /// and prints to a printer, showing the print dialog when asked to prompt the user.
        /// </summary>
        public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt)
        {
            if (cmdID == SHDocVw.OLECMDID.OLECMDID_PRINT && mDocument != null)
                PrintedPages.Add(new PrintedPage { Url = LocationURL, Text = DocumentText });
        }

        /// <summary>Follows the first link or button whose text is the given one, as a click does.</summary>
        public bool ClickLink(string text)
        {
            HtmlNode node = mDocument?.Html.DocumentNode.Descendants()
                .FirstOrDefault(n => (n.Name == "a" || n.Name == "input" || n.Name == "button") && Visible(n)
                    && string.Equals((n.Name == "input" ? n.GetAttributeValue("value", "") : HtmlEntity.DeEntitize(n.InnerText)).Trim(), text, StringComparison.OrdinalIgnoreCase));
            if (node == null)
                return false;
            Click(node);
            return true;
        }

        /// <summary>Types into the page's field with the given id, as a user does.</summary>
        public void SetFieldValue(string id, string value)
        {
            HtmlNode node = mDocument?.Html.GetElementbyId(id);
            if (node != null && mControls.TryGetValue(node, out Control box))
                box.Text = value;
        }

        private void Load(string url, bool addToHistory)
        {
            string html;
            try
            {
                // The bytes are always decoded as UTF-8 and the fetched MIME type is not used. The
                // real control honours the page's declared charset and content type.
                html = Encoding.UTF8.GetString(Fetch(url, out string mime));
            }
            catch (Exception)
            {
                // Every failed fetch is reported with status 404, and a handler's cancel flag is
                // never read, so the previous page simply stays shown. The real control passes the
                // actual HTTP or error status and, unless cancelled, shows its own error page.
                NavigateError?.Invoke(this, new DWebBrowserEvents2_NavigateErrorEvent(this, url, 404));
                return;
            }
            if (addToHistory && url != "about:blank")
            {
                if (mIndex < mHistory.Count - 1)
                    mHistory.RemoveRange(mIndex + 1, mHistory.Count - mIndex - 1);
                mHistory.Add(url);
                mIndex = mHistory.Count - 1;
            }
            mDocument = new HTMLDocumentClass(this, url, html);
            foreach (HtmlNode script in mDocument.Html.DocumentNode.Descendants("script").ToList())
                RunScript(WithoutFunctions(script.InnerText), null);
            Render();
            CommandStateChange?.Invoke(this, new DWebBrowserEvents2_CommandStateChangeEvent((int)SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEBACK, mIndex > 0));
            CommandStateChange?.Invoke(this, new DWebBrowserEvents2_CommandStateChangeEvent((int)SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEFORWARD, mIndex < mHistory.Count - 1));
            DocumentComplete?.Invoke(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, url));
        }

        private static byte[] Fetch(string url, out string mime)
        {
            mime = "text/html";
            if (url == "about:blank")
                return Encoding.UTF8.GetBytes("<html><body></body></html>");
            UrlMon.IInternetProtocol handler = UrlMon.InternetSession.HandlerFor(url);
            if (handler != null)
            {
                using (Stream stream = handler.Start(url, out mime))
                {
                    if (stream == null)
                        throw new FileNotFoundException(url);
                    var buffer = new MemoryStream();
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
            if (url.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
            {
                var request = WebRequest.Create(url);
                request.Timeout = 5000;
                using (var response = request.GetResponse())
                using (var buffer = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
            return File.ReadAllBytes(LocalPath(url));
        }

        /// <summary>The file a file: URL or a Windows path names, found with letter case ignored.</summary>
        public static string LocalPath(string url)
        {
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
            path = Uri.UnescapeDataString(path).Replace('\\', '/');
            string found = path.StartsWith("/") ? "/" : ".";
            foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = Path.Combine(found, part);
                if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(found))
                    next = Directory.EnumerateFileSystemEntries(found).FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) ?? next;
                found = next;
            }
            return found;
        }

        private string Combine(string relative)
        {
            if (Regex.IsMatch(relative, @"^[a-zA-Z][\w+.-]+:"))
            {
                if (UrlMon.InternetSession.HandlerFor(LocationURL) is UrlMon.IInternetProtocolInfo info && UrlMon.InternetSession.HandlerFor(relative) == null)
                    return info.CombineUrl(LocationURL, relative);
                return relative;
            }
            if (UrlMon.InternetSession.HandlerFor(LocationURL) is UrlMon.IInternetProtocolInfo combiner)
                return combiner.CombineUrl(LocationURL, relative);
            // Without a protocol handler, a relative address is appended to the current address up
            // to its last slash, for example C:/help/a.htm with b.htm gives C:/help/b.htm. A
            // leading '/', '..' or a query are not resolved the way real URL resolution does.
            string path = LocationURL.Replace('\\', '/');
            return path.Substring(0, path.LastIndexOf('/') + 1) + relative;
        }

        #region Page script

        /// <summary>Runs statements of page script; names of the enclosing function's parameters are bound.</summary>
        private object RunScript(string code, Dictionary<string, object> names)
        {
            object result = null;
            foreach (string statement in Split(code, ';'))
            {
                string s = statement.Trim();
                if (s.Length == 0 || s.StartsWith("//") || s.StartsWith("var ") || s == "return false")
                    continue;
                Match assign = Regex.Match(s, @"^document\.getElementById\((.+?)\)\.(innerText|innerHTML|style\.display|value)\s*=(?!=)\s*(.+)$", RegexOptions.Singleline);
                if (assign.Success)
                {
                    var element = (HTMLElementClass)mDocument.getElementById(Convert.ToString(Eval(assign.Groups[1].Value, names)));
                    string value = Convert.ToString(Eval(assign.Groups[3].Value, names));
                    if (element == null)
                        continue;
                    switch (assign.Groups[2].Value)
                    {
                        case "innerText": element.innerText = value; break;
                        case "innerHTML": element.innerHTML = value; break;
                        case "value": element.value = value; break;
                        default: element.display = value; break;
                    }
                    continue;
                }
                result = Eval(s.StartsWith("return ") ? s.Substring(7) : s, names);
            }
            return result;
        }

        /// <summary>
        /// Only a small set of expressions is understood here: quoted strings, numbers, true and
        /// false, '!', '?:', bound names, field values and calls. Anything else evaluates to null
        /// and is skipped. A real script engine would run it or raise a script error.
        /// </summary>
        private object Eval(string expression, Dictionary<string, object> names)
        {
            string e = expression.Trim();
            int question = IndexOutside(e, '?');
            if (question > 0)
            {
                int colon = IndexOutside(e.Substring(question + 1), ':') + question + 1;
                return Truth(Eval(e.Substring(0, question), names)) ? Eval(e.Substring(question + 1, colon - question - 1), names) : Eval(e.Substring(colon + 1), names);
            }
            if (e.StartsWith("!"))
                return !Truth(Eval(e.Substring(1), names));
            if (e.Length >= 2 && (e[0] == '\'' || e[0] == '"') && e[e.Length - 1] == e[0])
                return Regex.Unescape(e.Substring(1, e.Length - 2));
            if (e == "true" || e == "false")
                return e == "true";
            if (int.TryParse(e, out int number))
                return number;
            if (names != null && names.TryGetValue(e, out object bound))
                return bound;
            Match field = Regex.Match(e, @"^(?:document\.getElementById\((.+)\)|(\w+))\.value$");
            if (field.Success)
                return mDocument.getElementById(field.Groups[1].Success ? Convert.ToString(Eval(field.Groups[1].Value, names)) : field.Groups[2].Value) is IHTMLInputElement input ? input.value : "";
            Match call = sCall.Match(e);
            if (!call.Success)
                return null;
            object[] args = Split(call.Groups[2].Value, ',').Where(a => a.Trim().Length > 0).Select(a => Eval(a, names)).ToArray();
            string name = call.Groups[1].Value;
            switch (name)
            {
                case "window.open":
                    OpenWindow(Convert.ToString(args.FirstOrDefault()), args.Length > 2 ? Convert.ToString(args[2]) : "");
                    return null;
                case "history.back":
                    GoBack();
                    return null;
                case "history.forward":
                    GoForward();
                    return null;
                case "window.print":
                    ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT);
                    return null;
            }
            if (name.StartsWith("window.external."))
                return CallExternal(name.Substring(16), args);
            string all = string.Join("\n", mDocument.Html.DocumentNode.Descendants("script").Select(n => n.InnerText));
            Match function = Regex.Match(all, @"function\s+" + Regex.Escape(name) + @"\s*\(([^)]*)\)\s*\{");
            // A name that matches no function in the page's scripts is tried as a method of
            // window.external, and MissingMethodException is thrown when there is none. In a real
            // page such a call fails as an undefined name, and external methods need the
            // window.external prefix.
            if (!function.Success)
                return CallExternal(name, args);
            string[] parameters = function.Groups[1].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var locals = new Dictionary<string, object>();
            for (int i = 0; i < parameters.Length; i++)
                locals[parameters[i].Trim()] = i < args.Length ? args[i] : null;
            int start = function.Index + function.Length;
            return RunScript(all.Substring(start, BlockEnd(all, start) - start), locals);
        }

        private object CallExternal(string name, object[] args)
        {
            object external = DocHostUIHandler?.GetExternal();
            var method = external?.GetType().GetMethods().Where(m => m.Name == name && m.GetParameters().Length == args.Length)
                .OrderByDescending(m => Depth(m.DeclaringType)).FirstOrDefault();
            if (method == null)
                throw new MissingMethodException(name);
            var parameters = method.GetParameters();
            return method.Invoke(external, args.Select((a, i) => a == null ? null : Convert.ChangeType(a, parameters[i].ParameterType)).ToArray());
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
                depth++;
            return depth;
        }

        private static bool Truth(object value)
        {
            return value is bool b ? b : value != null && !(value is string s && s.Length == 0);
        }

        private static int BlockEnd(string text, int start)
        {
            int depth = 1;
            for (int i = start; i < text.Length; i++)
            {
                if (text[i] == '{')
                    depth++;
                else if (text[i] == '}' && --depth == 0)
                    return i;
            }
            return text.Length;
        }

        private static string WithoutFunctions(string code)
        {
            Match function;
            while ((function = Regex.Match(code, @"function\s+\w+\s*\([^)]*\)\s*\{")).Success)
            {
                int end = BlockEnd(code, function.Index + function.Length);
                code = code.Remove(function.Index, Math.Min(code.Length, end + 1) - function.Index);
            }
            return code;
        }

        private static int IndexOutside(string text, char wanted)
        {
            char quote = '\0';
            int depth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == '\\')
                        i++;
                    else if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '(' || c == '{')
                    depth++;
                else if (c == ')' || c == '}')
                    depth--;
                else if (c == wanted && depth == 0)
                    return i;
            }
            return -1;
        }

        private static IEnumerable<string> Split(string text, char separator)
        {
            int at;
            while ((at = IndexOutside(text, separator)) >= 0)
            {
                yield return text.Substring(0, at);
                text = text.Substring(at + 1);
            }
            yield return text;
        }

        private void OpenWindow(string url, string features)
        {
            var e = new DWebBrowserEvents2_NewWindow2Event();
            NewWindow2?.Invoke(this, e);
            // When no NewWindow2 handler supplies an AxWebBrowser, the window.open is dropped. The
            // real control then opens the page in a new Internet Explorer window.
            if (e.cancel || !(e.ppDisp is AxWebBrowser popup))
                return;
            foreach (Match m in Regex.Matches(features ?? "", @"(width|height|left|top)\s*=\s*(\d+)"))
            {
                var args = new DWebBrowserEvents2_WindowSetSizeEvent(int.Parse(m.Groups[2].Value));
                switch (m.Groups[1].Value)
                {
                    case "width": popup.WindowSetWidth?.Invoke(popup, args); break;
                    case "height": popup.WindowSetHeight?.Invoke(popup, args); break;
                    case "left": popup.WindowSetLeft?.Invoke(popup, args); break;
                    default: popup.WindowSetTop?.Invoke(popup, args); break;
                }
            }
            popup.Navigate(Combine(url));
        }

        #endregion

        #region Showing the page

        internal void FocusNode(HtmlNode node)
        {
            if (mControls.TryGetValue(node, out Control control))
                control.Focus();
        }

        /// <summary>Lays the page out again as it now stands.</summary>
        public void Render()
        {
            if (mDocument == null)
                return;
            mView.SuspendLayout();
            foreach (Control c in mView.Controls.Cast<Control>().ToList())
                c.Dispose();
            mControls.Clear();
            HtmlNode body = mDocument.Html.DocumentNode.SelectSingleNode("//body") ?? mDocument.Html.DocumentNode;
            Add(body, Font);
            mView.ResumeLayout();
        }

        private static bool Visible(HtmlNode node)
        {
            for (; node != null; node = node.ParentNode)
                if (node.NodeType == HtmlNodeType.Element && HTMLElementClass.DisplayOf(node).Equals("none", StringComparison.OrdinalIgnoreCase))
                    return false;
            return true;
        }

        private static readonly string[] sBlocks = { "p", "div", "h1", "h2", "h3", "h4", "tr", "li", "br", "table", "form", "ul", "ol", "hr" };

        /// <summary>
        /// Only text, links, images, text inputs and buttons are drawn, with bold headings. Other
        /// form fields are not drawn as fields, and no CSS applies except display:none. The real
        /// control renders full HTML and CSS, including tables as grids.
        /// </summary>
        private void Add(HtmlNode node, Font font)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                {
                    string text = Regex.Replace(HtmlEntity.DeEntitize(child.InnerText), @"\s+", " ").Trim();
                    if (text.Length > 0)
                        Put(new Label { Text = text, AutoSize = true, Font = font, Margin = new Padding(1) });
                    continue;
                }
                if (child.NodeType != HtmlNodeType.Element || !Visible(child) || child.Name == "script" || child.Name == "style" || child.Name == "head")
                    continue;
                bool block = sBlocks.Contains(child.Name);
                if (block)
                    Break();
                switch (child.Name)
                {
                    case "a":
                        var link = new LinkLabel { Text = Regex.Replace(HtmlEntity.DeEntitize(child.InnerText), @"\s+", " ").Trim(), AutoSize = true, Font = font, Margin = new Padding(1) };
                        HtmlNode target = child;
                        link.LinkClicked += (s, e) => Click(target);
                        Put(link);
                        break;
                    case "img":
                        var picture = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(1) };
                        try
                        {
                            picture.Image = Image.FromStream(new MemoryStream(Fetch(Combine(child.GetAttributeValue("src", "")), out string mime)));
                        }
                        catch (Exception)
                        {
                            picture.Size = new Size(16, 16);
                        }
                        HtmlNode image = child;
                        picture.Click += (s, e) => Click(image);
                        Put(picture);
                        break;
                    case "input":
                        string type = child.GetAttributeValue("type", "text").ToLowerInvariant();
                        HtmlNode input = child;
                        if (type == "text")
                        {
                            var box = new TextBox { Text = HtmlEntity.DeEntitize(child.GetAttributeValue("value", "")), Width = 160 };
                            box.TextChanged += (s, e) => input.SetAttributeValue("value", HtmlEntity.Entitize(box.Text));
                            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Submit(input); };
                            mControls[child] = box;
                            Put(box);
                        }
                        else if (type == "button" || type == "submit")
                        {
                            var button = new Button { Text = child.GetAttributeValue("value", ""), AutoSize = true };
                            button.Click += (s, e) => Click(input);
                            Put(button);
                        }
                        break;
                    default:
                        Add(child, child.Name.Length == 2 && child.Name[0] == 'h' && char.IsDigit(child.Name[1]) || child.Name == "b" || child.Name == "strong" || child.Name == "th"
                            ? new Font(font.FontFamily, child.Name == "h1" ? 14 : child.Name == "h2" ? 12 : font.Size, FontStyle.Bold) : font);
                        break;
                }
                if (block)
                    Break();
            }
        }

        private void Put(Control control)
        {
            mView.Controls.Add(control);
        }

        private void Break()
        {
            if (mView.Controls.Count > 0)
                mView.SetFlowBreak(mView.Controls[mView.Controls.Count - 1], true);
        }

        private static string TextOf(HtmlNode node)
        {
            var text = new StringBuilder();
            foreach (HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                    text.Append(Regex.Replace(HtmlEntity.DeEntitize(child.InnerText), @"\s+", " "));
                else if (child.NodeType == HtmlNodeType.Element && Visible(child) && child.Name != "script" && child.Name != "style" && child.Name != "title")
                {
                    bool block = sBlocks.Contains(child.Name);
                    if (block)
                        text.Append('\n');
                    text.Append(child.Name == "input" ? child.GetAttributeValue("value", "") : TextOf(child));
                    if (block)
                        text.Append('\n');
                }
            }
            return Regex.Replace(text.ToString(), @" *\n[\s]*", "\n");
        }

        private void Click(HtmlNode node)
        {
            string script = node.GetAttributeValue("onclick", "");
            if (script.Length > 0)
            {
                RunScript(HtmlEntity.DeEntitize(script), null);
                return;
            }
            string href = HtmlEntity.DeEntitize(node.GetAttributeValue("href", ""));
            if (href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                RunScript(Uri.UnescapeDataString(href.Substring(11)), null);
            else if (href.Length > 0 && !href.StartsWith("#"))
            {
                // Any target other than _blank, such as a frame or window name, is ignored and the
                // link opens in this browser. In the real control a named target opens or reuses
                // that frame or window.
                if (node.GetAttributeValue("target", "") == "_blank")
                    OpenWindow(href, "");
                else
                    Navigate(Combine(href));
            }
            else if (node.Name == "input" && node.GetAttributeValue("type", "") == "submit")
                Submit(node);
        }

        /// <summary>
        /// Submitting only runs the form's onsubmit script and never sends the form to its action
        /// URL, which the real control does after onsubmit unless the script cancels it.
        /// </summary>
        private void Submit(HtmlNode field)
        {
            HtmlNode form = field.Ancestors("form").FirstOrDefault();
            string script = form?.GetAttributeValue("onsubmit", "") ?? "";
            if (script.Length > 0)
                RunScript(HtmlEntity.DeEntitize(script), null);
        }

        /// <summary>
        /// This menu offers only Back, Forward and Print. The real control shows Internet
        /// Explorer's full context menu.
        /// </summary>
        private void ShowMenu(Point at)
        {
            if (DocHostUIHandler != null && !DocHostUIHandler.ShowContextMenu())
                return;
            var menu = new ContextMenu();
            menu.MenuItems.Add("Back", (s, e) => GoBack()).Enabled = mIndex > 0;
            menu.MenuItems.Add("Forward", (s, e) => GoForward()).Enabled = mIndex < mHistory.Count - 1;
            menu.MenuItems.Add("Print", (s, e) => ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER));
            menu.Show(mView, at);
        }

        #endregion
    }
}
