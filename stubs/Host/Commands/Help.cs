// Host commands of the help system (005, 006, 008, 009): the native program opened the help viewer and
// the Help Article window, told them its values (edition, services, preferences) and ran the commands
// that help pages sent back. Each command does that on the help set beside Host.exe, steps through
// what a user would do, prints what each step shows and leaves the window on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxSHDocVw;
using Host.Help;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpInterfaces;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch.IndexingService;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary;
using FrameStyle = Intuit.Jalrato.Map.HelpSystem.HelpViewer.FrameStyle;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Data;

namespace Host.Commands
{
    /// <summary>The program's side of the help viewer: where its window is and when it closed.</summary>
    public class HostHelpClient : IHelpSystemClient
    {
        public readonly List<string> Calls = new List<string>();

        public void ViewerClosed()
        {
            Report("viewer closed");
        }

        public void ViewerPositionChanged(int x, int y, int width, int height, FrameWindowState state, bool slide)
        {
            Report("viewer at " + x + "," + y + " " + width + "x" + height + " " + state);
        }

        private void Report(string call)
        {
            Calls.Add(call);
            Console.WriteLine("host: " + call);
        }
    }

    public static class Help
    {
        /// <summary>The help set's folder: relative, because help addresses are lower-cased as a whole.</summary>
        public const string InstallFolder = "./help";

        /// <summary>The commands that help pages sent to the program.</summary>
        public static readonly List<string> HostCommands = new List<string>();

        /// <summary>Makes the help set beside Host.exe reachable and gives the help system the program's values.</summary>
        public static void Setup()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            foreach (string line in File.ReadAllLines(Interop.HostData.PathOf("help/values.txt")))
            {
                int equals = line.IndexOf('=');
                if (!line.StartsWith("#") && equals > 0)
                    ValueRetriever.GetInstance().UpdateStringValue(line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
            }
            JSCallableFunctions.OnExecuteCommand -= OnHostCommand;
            JSCallableFunctions.OnExecuteCommand += OnHostCommand;
        }

        private static void OnHostCommand(object sender, ExecuteCommandEventArgs e)
        {
            HostCommands.Add(e.command);
            Console.WriteLine("host command: " + e.command);
        }

        public static AxWebBrowser Browser(Control panel)
        {
            return panel.Controls.OfType<AxWebBrowser>().Last();
        }

        /// <summary>Clicks a toolbar button, as the user does.</summary>
        public static void ClickButton(Control toolbarControl, int index)
        {
            ToolBar bar = Descendants(toolbarControl).OfType<ToolBar>().First();
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[index]) });
        }

        public static string ButtonStates(Control toolbarControl)
        {
            ToolBar bar = Descendants(toolbarControl).OfType<ToolBar>().First();
            return string.Join(", ", bar.Buttons.Cast<ToolBarButton>().Where(b => b.Style != ToolBarButtonStyle.Separator)
                .Select(b => b.Name + (b.Enabled ? " on" : " off")));
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        private static void Show(string label, AxWebBrowser browser)
        {
            Console.WriteLine("[" + label + "] " + browser.LocationURL + "\n  " + browser.DocumentText.Replace("\n", "\n  "));
        }

        /// <summary>Runs the steps one by one once the window is up, then leaves it on screen.</summary>
        private static int Run(Form window, params Action[] steps)
        {
            int next = 0;
            var timer = new Timer { Interval = 700 };
            timer.Tick += (s, e) =>
            {
                if (next >= steps.Length)
                {
                    timer.Stop();
                    return;
                }
                try
                {
                    steps[next++]();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex);
                }
            };
            window.Shown += (s, e) => timer.Start();
            Program.ShowWindow(window);
            return 0;
        }

        private static Form OwnerWindow(string title, int left, int width)
        {
            return new Form { Text = title, StartPosition = FormStartPosition.Manual, Left = left, Top = 0, Width = width, Height = 300 };
        }

        private static HelpViewer NewViewer(FrameStyle style)
        {
            var viewer = new HelpViewer(new HostHelpClient(), InstallFolder, style, 430, 200);
            Console.WriteLine("viewer: " + viewer.Frame.GetType().Name + ", loading message shown");
            return viewer;
        }

        /// <summary>Sets up the help system and opens the floating viewer, shown beside the host's window once that is up.</summary>
        private static HelpViewer OpenViewer(out Form owner)
        {
            Setup();
            Form window = owner = OwnerWindow("Host", 0, 400);
            HelpViewer viewer = NewViewer(FrameStyle.Floating);
            window.Shown += (s, e) => viewer.Show(window.Handle, 420, 0, 840, 620);
            return viewer;
        }

        [Command("help-open", "[floating|docked|mini] [HAPID]  open the help viewer, e.g. help-open floating HAP_INVOICE")]
        private static int Open(string[] args)
        {
            Setup();
            var style = args.Length > 0 ? (FrameStyle)Enum.Parse(typeof(FrameStyle), args[0], true) : FrameStyle.Floating;
            Form owner = OwnerWindow("Host: invoice window", 0, 400);
            HelpViewer viewer = null;
            owner.Shown += (s, e) => viewer = NewViewer(style);
            return Run(owner,
                () => { },
                () => { viewer.Show(owner.Handle, 420, 0, 840, 620); Console.WriteLine("viewer shown at " + viewer.Frame.Bounds + ", owned by the host window: " + (viewer.Frame.ClientsTopWindow == owner.Handle)); },
                () => Console.WriteLine("topic for " + (args.Length > 1 ? args[1] : "HAP_INVOICE") + ": " + viewer.ShowTopicByHapId(args.Length > 1 ? args[1] : "HAP_INVOICE")),
                () => Show("topic", Browser(viewer.TopicPanel)),
                () => { if (viewer.SearchPanel != null) Show("search", Browser(viewer.SearchPanel)); });
        }

        [Command("help-topic", "HELPITEMID [LINK]  show a topic out of the help packages and follow a link, e.g. help-topic HELP_INVOICE_CREATE \"receive the payment\"")]
        private static int Topic(string[] args)
        {
            HelpViewer viewer = OpenViewer(out Form owner);
            return Run(owner,
                () => viewer.ShowTopicByHelpItemId(args[0]),
                () => Show("topic", Browser(viewer.TopicPanel)),
                () => { if (args.Length > 1) Console.WriteLine("follow \"" + args[1] + "\": " + Browser(viewer.TopicPanel).ClickLink(args[1])); },
                () => { if (args.Length > 1) Show("topic", Browser(viewer.TopicPanel)); });
        }

        [Command("help-search", "TEXT  search help with the program's edition, services and preferences, e.g. help-search invoice")]
        private static int Search(string[] args)
        {
            HelpViewer viewer = OpenViewer(out Form owner);
            return Run(owner,
                () => viewer.Search(string.Join(" ", args)),
                () => Show("search", Browser(viewer.SearchPanel)),
                () => Console.WriteLine("last search recorded: " + ValueRetriever.GetInstance().GetStringValue("LastSearchQueryString")));
        }

        [Command("help-toolbar", "HELPITEMID HELPITEMID  show two topics, then Back, Forward and Print on the toolbar")]
        private static int Toolbar(string[] args)
        {
            HelpViewer viewer = OpenViewer(out Form owner);
            AxWebBrowser topic = null;
            Action state = () => Console.WriteLine("  at " + topic.LocationURL + "\n  toolbar: " + ButtonStates(viewer.ToolBar));
            return Run(owner,
                () => { topic = Browser(viewer.TopicPanel); viewer.ShowTopicByHelpItemId(args[0]); viewer.ShowTopicByHelpItemId(args[1]); Console.WriteLine("two topics shown"); state(); },
                () => { ClickButton(viewer.ToolBar, 0); Console.WriteLine("Back"); state(); },
                () => { ClickButton(viewer.ToolBar, 1); Console.WriteLine("Forward"); state(); },
                () => { ClickButton(viewer.ToolBar, 3); Console.WriteLine("Print: printed " + AxWebBrowser.PrintedPages.Last().Url + "\n  " + AxWebBrowser.PrintedPages.Last().Text.Replace("\n", "\n  ")); });
        }

        [Command("help-community", "  switch to the Live Community tab, which cannot reach the community")]
        private static int Community(string[] args)
        {
            HelpViewer viewer = OpenViewer(out Form owner);
            return Run(owner,
                () => { viewer.ShowTopicByHapId("HAP_INVOICE"); viewer.Tabs.SelectNext(true); },
                () => { Console.WriteLine("tab: " + viewer.Tabs.GetSelectedId() + " community visible: " + viewer.CommunityPanel.Visible + ", help visible: " + viewer.TabPanel.HelpPanel.Visible); Show("community", Browser(viewer.CommunityPanel)); });
        }

        [Command("help-script", "[LINK...]  a topic whose page script asks the help system and the program for values and commands")]
        private static int Script(string[] args)
        {
            HelpViewer viewer = OpenViewer(out Form owner);
            string[] links = args.Length > 0 ? args : new[] { "Open the Company Information window", "Read more on the support site" };
            var steps = new List<Action> { () => viewer.ShowTopicByHelpItemId("HELP_COMPANY_INFO"), () => Show("topic", Browser(viewer.TopicPanel)) };
            steps.AddRange(links.Select(link => (Action)(() => Console.WriteLine("click \"" + link + "\": " + Browser(viewer.TopicPanel).ClickLink(link)))));
            return Run(owner, steps.ToArray());
        }

        [Command("help-popup", "  open the glossary popup window from a topic")]
        private static int Popup(string[] args)
        {
            HelpViewer viewer = OpenViewer(out Form owner);
            return Run(owner,
                () => viewer.ShowTopicByHelpItemId("HELP_COMPANY_INFO"),
                () => Console.WriteLine("click \"Glossary\": " + Browser(viewer.TopicPanel).ClickLink("Glossary")),
                () =>
                {
                    Form popup = Application.OpenForms.OfType<Intuit.Jalrato.Map.HelpSystem.HelpViewer.Dialogs.PopupBrowserWnd>().Last();
                    Console.WriteLine("popup \"" + popup.Text + "\" " + popup.Width + "x" + popup.Height);
                    Show("popup", Browser(popup.Controls[0]));
                });
        }

        [Command("help-article", "[HELPITEMID]  the Help Article window beside the program's window: a topic from the packages, then one from the help service, back, forward, feedback, close")]
        private static int Article(string[] args)
        {
            Setup();
            var service = new HelpService(Interop.HostData.PathOf("help/service"));
            Form owner = OwnerWindow("Host: company window", 420, 600);
            string id = args.Length > 0 ? args[0] : "HELP_INVOICE_CREATE";
            TopicDetailsViewer article = null;
            owner.Shown += (s, e) =>
            {
                DataAccessManager.Initialize(InstallFolder, null);
                Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes.BrowserPanelBase.FileUrlPath = "file://" + InstallFolder + "\\";
                article = TopicDetailsViewer.GetInstance(owner.Handle);
                Console.WriteLine("article window at " + article.Left + "," + article.Top + ", beside the host window at " + owner.Left + "," + owner.Top);
                article.FetchResult(DataAccessManager.UrlFromHelpItemId(id), HelpType.SUPPORTED, "1", id);
            };
            AxWebBrowser topic = null;
            Action shown = () => Show("article", topic = Browser(TopicDetailsViewer.TopicPanelInstance));
            Control feedback = null;
            return Run(owner,
                shown,
                () => article.FetchResult(service.BaseUrl + "topic/fed_1099.html", HelpType.FEDERATED, "1099", "FED_1099"),
                shown,
                () => { ClickButton(Descendants(article).OfType<Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls.TopicPanelToolBar>().First(), 0); Console.WriteLine("Back"); shown(); },
                () => { ClickButton(Descendants(article).OfType<Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls.TopicPanelToolBar>().First(), 1); Console.WriteLine("Forward"); shown(); },
                () =>
                {
                    feedback = Descendants(article).OfType<Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls.BottomEndPanel>().First();
                    feedback.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                    Console.WriteLine("feedback: " + feedback.Controls.OfType<Label>().First().Text + "\n  tracked: " + ValueRetriever.GetInstance().GetStringValue("IHArticleFeedbackEvent"));
                },
                () => { },
                () => { TopicDetailsViewer.CloseTopicViewer(); Console.WriteLine("closed; tracked: " + ValueRetriever.GetInstance().GetStringValue("IHTopicContentClosedEvent")); service.Dispose(); });
        }

        [Command("help-build-index", "[COPYTO]  rebuild the help set's search index from its topics (and copy it to COPYTO, e.g. modules/HelpData/help/search)")]
        private static int BuildIndex(string[] args)
        {
            string copyTo = args.Length > 0 ? Path.GetFullPath(args[0]) : null;
            Setup();
            DataAccessManager.Initialize(InstallFolder, null);
            Console.WriteLine("indexed " + HelpIndexer.Build() + " topics into " + Path.GetFullPath(DataAccessManager.GetSearchFolder().Replace('\\', '/')));
            if (copyTo != null)
                foreach (string folder in new[] { "hlphtml", "hlphtml.dictionary" })
                {
                    Directory.CreateDirectory(Path.Combine(copyTo, folder));
                    foreach (string file in Directory.GetFiles(Path.Combine(DataAccessManager.GetSearchFolder().Replace('\\', '/'), folder)))
                        File.Copy(file, Path.Combine(copyTo, folder, Path.GetFileName(file)), true);
                }
            return 0;
        }
    }
}
