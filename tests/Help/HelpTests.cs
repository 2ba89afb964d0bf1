/*
 * Drives the help viewer, its search, condition evaluation and help-package addressing inside the
 * test process. The constructor sets the working directory, loads fixed values into the shared
 * ValueRetriever and initializes DataAccessManager on the install folder, so each test starts from
 * those values. Window tests open a HelpViewer through Open, run the message loop with Pump, and
 * read panels through the host's Browser helper. Search and condition tests call SearchEngine and
 * ConditionEvaluator directly against the same values.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxSHDocVw;
using Host.Commands;
using Host.Help;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpFileSystem;
using Intuit.Jalrato.Map.HelpSystem.HelpSearch;
using Intuit.Jalrato.Map.HelpSystem.HelpUtilities.Configuration;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.Dialogs;
using Intuit.Jalrato.Map.HelpSystem.HelpViewer.JSCallableLibrary;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub;
using Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Data;
using Xunit;
using FrameStyle = Intuit.Jalrato.Map.HelpSystem.HelpViewer.FrameStyle;

namespace Tests.Help
{
    public class HelpTests
    {
        /// <summary>
        /// One shared instance. A test that changes a value affects every later read, which is why
        /// the constructor sets the listed values again before each test.
        /// </summary>
        private static readonly ValueRetriever Values = ValueRetriever.GetInstance();

        public HelpTests()
        {
            // Relative paths used while loading resolve from the test output folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Each entry is split at '=' and only the first two parts are kept, so a value may not
            // contain '='.
            foreach (string value in new[] { "SKU=enterprise", "MultiUser=yes", "PayrollService=no", "OnlineBanking=yes", "ClassTracking=yes", "CompanyName=Rock Castle Construction", "LiveCommunityURL=http://127.0.0.1:9/community" })
                Values.UpdateStringValue(value.Split('=')[0], value.Split('=')[1]);
            DataAccessManager.Initialize(Host.Commands.Help.InstallFolder, null);
        }

        /// <summary>
        /// Posts to the thread of the control given, as the program's one window thread does. Mono's
        /// WinForms context posts to the thread that made the first one, which need not be the test's.
        /// </summary>
        private sealed class ControlThreadContext : SynchronizationContext
        {
            /// <summary>
            /// The control whose thread receives the posted callbacks.
            /// </summary>
            private readonly Control m_Control;

            public ControlThreadContext(Control control)
            {
                m_Control = control;
            }

            /// <summary>
            /// Queues the callback with BeginInvoke on the control's thread, so work posted from
            /// elsewhere runs where the control may be touched. Send is inherited and still runs on
            /// the caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                m_Control.BeginInvoke(d, state);
            }
        }

        /// <summary>
        /// Runs the message loop at least 5 and at most 100 rounds, each followed by a 20 ms sleep,
        /// and stops early once done returns true. With no done it pumps 5 times, about 100 ms; a
        /// done that never turns true costs about 2 seconds.
        /// </summary>
        private static void Pump(Func<bool> done = null)
        {
            for (int i = 0; i < 100 && (i < 5 || (done != null && !done())); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Opens a floating viewer at 10,10 sized 700 by 500 and pumps so the panels load before
        /// the test reads them. A client may be passed in to record the viewer's calls.
        /// </summary>
        private static HelpViewer Open(HostHelpClient client = null)
        {
            var viewer = new HelpViewer(client ?? new HostHelpClient(), Host.Commands.Help.InstallFolder, FrameStyle.Floating, 0, 0);
            viewer.Show(IntPtr.Zero, 10, 10, 700, 500);
            Pump();
            return viewer;
        }

        /// <summary>
        /// Reads the document text of the browser held in the given panel.
        /// </summary>
        private static string Text(Control panel)
        {
            return Host.Commands.Help.Browser(panel).DocumentText;
        }

        [Fact]
        public void ViewerOpensWithItsPanelsAndTellsTheProgramWhereItIsAndWhenItCloses()
        {
            // The client is kept so that its Calls list can be checked.
            var client = new HostHelpClient();
            HelpViewer viewer = Open(client);
            Assert.True(viewer.Frame.Visible);
            Assert.Equal(Intuit.Jalrato.Map.HelpSystem.HelpViewer.Panes.TabControlPanel.ID_HELP_PANEL, viewer.Tabs.GetSelectedId());
            Assert.Contains("Search help", Text(viewer.SearchPanel));
            Assert.Equal(new System.Drawing.Rectangle(10, 10, 700, 500), viewer.Frame.Bounds);
            // Moving the frame reports the new place to the client as "viewer at 20,10 700x500
            // Normal".
            viewer.Frame.Left = 20;
            Assert.Contains("viewer at 20,10 700x500 Normal", client.Calls);
            viewer.Close();
            Assert.Contains("viewer closed", client.Calls);
            // Closing hides the frame and tells the client, but does not dispose the frame.
            Assert.False(viewer.Frame.Visible);
            Assert.False(viewer.Frame.IsDisposed);
        }

        [Fact]
        public void TopicComesOutOfThePackageWithItsImageAndALinkOpensAnother()
        {
            HelpViewer viewer = Open();
            // A known hap id shows its topic and returns true; an unknown one returns false.
            Assert.True(viewer.ShowTopicByHapId("HAP_INVOICE"));
            AxWebBrowser browser = Host.Commands.Help.Browser(viewer.TopicPanel);
            Assert.StartsWith("Create an invoice", browser.DocumentText);
            // The topic's image is expected as a PictureBox with an image somewhere below the
            // browser.
            Assert.Contains(Descendants(browser).OfType<PictureBox>(), p => p.Image != null);
            // Clicking a link by its text loads the topic it points to.
            Assert.True(browser.ClickLink("receive the payment"));
            Assert.StartsWith("Receive a customer payment", browser.DocumentText);
            Assert.False(viewer.ShowTopicByHapId("HAP_NONE"));
        }

        [Fact]
        public void SearchListsTheMatchingTopicsOnTheSearchPage()
        {
            HelpViewer viewer = Open();
            viewer.Search("invoice");
            // Results come later, so the pump waits until the page mentions "found".
            Pump(() => Text(viewer.SearchPanel).Contains("found"));
            string page = Text(viewer.SearchPanel);
            Assert.Contains("2 topics found", page);
            Assert.Contains("Receive a customer payment", page);
            // The query is also stored in the shared values as LastSearchQueryString.
            Assert.Equal("invoice", Values.GetStringValue("LastSearchQueryString"));
        }

        [Fact]
        public void ToolbarGoesBackAndForwardAndPrints()
        {
            HelpViewer viewer = Open();
            AxWebBrowser topic = Host.Commands.Help.Browser(viewer.TopicPanel);
            // Showing two topics in turn builds the history for the back and forward buttons.
            viewer.ShowTopicByHelpItemId("HELP_INVOICE_CREATE");
            viewer.ShowTopicByHelpItemId("HELP_BANK_FEEDS");
            // After button 0 the first topic shows again, with back off and forward on, since
            // nothing came before it.
            Host.Commands.Help.ClickButton(viewer.ToolBar, 0);
            Assert.StartsWith("Create an invoice", topic.DocumentText);
            Assert.Equal("backButton off, forwardButton on, printButton on", Host.Commands.Help.ButtonStates(viewer.ToolBar));
            Host.Commands.Help.ClickButton(viewer.ToolBar, 1);
            // After buttons 1 and 3, the last printed page holds the second topic.
            Host.Commands.Help.ClickButton(viewer.ToolBar, 3);
            Assert.StartsWith("Review downloaded bank transactions", AxWebBrowser.PrintedPages.Last().Text);
        }

        [Fact]
        public void CommunityTabShowsTheOfflinePageWhenTheCommunityCannotBeReached()
        {
            HelpViewer viewer = Open();
            // SelectNext(true) moves from the help tab to the community tab, and the help panel is
            // hidden.
            viewer.Tabs.SelectNext(true);
            Assert.True(viewer.CommunityPanel.Visible);
            Assert.False(viewer.TabPanel.HelpPanel.Visible);
            Assert.StartsWith("Live Community is not available", Text(viewer.CommunityPanel));
        }

        [Fact]
        public void PageScriptGetsValuesConditionsTitlesAndSendsCommandsToTheProgram()
        {
            // Setup runs before the viewer opens; HostCommands then holds the commands the page
            // sends.
            Host.Commands.Help.Setup();
            HelpViewer viewer = Open();
            viewer.ShowTopicByHelpItemId("HELP_COMPANY_INFO");
            AxWebBrowser topic = Host.Commands.Help.Browser(viewer.TopicPanel);
            // The company name comes from the values set in the constructor.
            Assert.Contains("Company: Rock Castle Construction", topic.DocumentText);
            Assert.Contains("given a role of their own", topic.DocumentText);
            Assert.Contains("Related: Create an invoice", topic.DocumentText);
            // This link sends a command to the program instead of loading a page, and it is
            // recorded as the last HostCommands entry.
            topic.ClickLink("Read more on the support site");
            Assert.Equal("qbw:openbrowserbywndstate?url=https://support.example/article?id=42&hideurl=1", Host.Commands.Help.HostCommands.Last());
        }

        [Fact]
        public void PageOpensAPopupWindowOfTheSizeItAsks()
        {
            HelpViewer viewer = Open();
            viewer.ShowTopicByHelpItemId("HELP_COMPANY_INFO");
            Host.Commands.Help.Browser(viewer.TopicPanel).ClickLink("Glossary");
            // The popup is the newest PopupBrowserWnd among the open forms, and its width is the
            // one the page asked for.
            PopupBrowserWnd popup = Application.OpenForms.OfType<PopupBrowserWnd>().Last();
            Assert.Equal(370, popup.Width);
            Assert.StartsWith("Glossary", Text(popup.Controls[0]));
            popup.Close();
        }

        [Fact]
        public void ArticleWindowOpensBesideItsOwnerWithPackagedAndServiceArticles()
        {
            // The owner's left edge is at 500, and the article window is expected to open entirely
            // to the left of it.
            var owner = new Form { StartPosition = FormStartPosition.Manual, Left = 500, Top = 50, Width = 400, Height = 300 };
            owner.Show();
            Pump();
            // Packaged articles are addressed by file URLs under the install folder.
            Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Panes.BrowserPanelBase.FileUrlPath = "file://" + Host.Commands.Help.InstallFolder + "\\";
            TopicDetailsViewer article = TopicDetailsViewer.GetInstance(owner.Handle);
            Assert.True(article.Right <= owner.Left);
            // A packaged article is fetched by the URL DataAccessManager gives for its help item
            // id.
            article.FetchResult(DataAccessManager.UrlFromHelpItemId("HELP_INVOICE_CREATE"), HelpType.SUPPORTED, "1", "HELP_INVOICE_CREATE");
            AxWebBrowser topic = Host.Commands.Help.Browser(TopicDetailsViewer.TopicPanelInstance);
            Assert.StartsWith("Create an invoice", topic.DocumentText);
            // Each answer button is drawn to a bitmap, and at least one pixel inside a 4-pixel
            // margin must be dark. For an 80 by 24 button, x runs 4 to 75 and y 4 to 19.
            foreach (Button answer in article.Controls.OfType<Intuit.Jalrato.Map.HelpSystem.HelpViewerSub.Controls.BottomEndPanel>().Single().Controls.OfType<Button>())
            {
                var shot = new System.Drawing.Bitmap(answer.Width, answer.Height);
                answer.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, answer.Width, answer.Height));
                Assert.Contains(Enumerable.Range(4, answer.Width - 8).SelectMany(x => Enumerable.Range(4, answer.Height - 8).Select(y => shot.GetPixel(x, y))), pixel => pixel.GetBrightness() < 0.5);
            }
            SynchronizationContext previous = SynchronizationContext.Current;
            // The context is swapped so the service's callbacks are posted to the article's
            // thread; the old one is put back afterwards.
            SynchronizationContext.SetSynchronizationContext(new ControlThreadContext(article));
            // A local help service serves files from the test data folder and is disposed once the
            // page has arrived.
            using (var service = new HelpService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/help/service")))
            {
                article.FetchResult(service.BaseUrl + "topic/fed_1099.html", HelpType.FEDERATED, "1099", "FED_1099");
                // Pumps until the federated topic's text shows up in the browser.
                Pump(() => topic.DocumentText.Contains("1099"));
            }
            SynchronizationContext.SetSynchronizationContext(previous);
            Assert.StartsWith("File 1099 forms", topic.DocumentText);
            // Closing the shared topic viewer disposes the article window.
            TopicDetailsViewer.CloseTopicViewer();
            Assert.True(article.IsDisposed);
            owner.Close();
        }

        [Fact]
        public void ConditionsCombineNamedConditionsAndOrNotAndComparisons()
        {
            ConditionEvaluator conditions = ConditionEvaluator.GetInstance();
            // MULTIUSER follows the MultiUser value: "yes" gives true, and after it is set to "no"
            // it gives false.
            Assert.True(conditions.EvaluateExpression("MULTIUSER"));
            Values.UpdateStringValue("MultiUser", "no");
            Assert.False(conditions.EvaluateExpression("MULTIUSER"));
            // '|' joins alternatives, and the comparison ignores case, since the value is
            // "enterprise" and "Enterprise" matches.
            Assert.True(conditions.EvaluateExpression("SKU=pro | SKU=Enterprise"));
            // '!' negates a named condition; PayrollService is "no", so this is true.
            Assert.True(conditions.EvaluateExpression("!PayrollService"));
            // SKU!=enterprise is false while SKU is enterprise, and an empty expression evaluates
            // to false.
            Assert.False(conditions.EvaluateExpression("SKU!=enterprise"));
            Assert.False(conditions.EvaluateExpression(""));
        }

        /// <summary>
        /// Searches with SKU, service and preference filters set from the current values, and
        /// returns the help item ids found.
        /// </summary>
        private static string[] Search(string text)
        {
            var query = new SearchQuery { queryString = text };
            foreach (string filter in new[] { "SKU_Condition", "Service", "Preference" })
                query.queryFilters.Add(new QueryFilter(filter));
            ConditionEvaluator.GetInstance().SetupQueryFilters(query.queryFilters);
            return new SearchEngine().DoSearch(query).itemList.Cast<SearchLineItem>().Select(i => i.HelpItemId).ToArray();
        }

        [Fact]
        public void SearchLeavesOutTopicsOfServicesThatAreOffAndOfOtherEditions()
        {
            // With the payroll service off, no payroll topic is found; once it is on, only the
            // payroll setup topic is.
            Assert.Empty(Search("payroll"));
            Values.UpdateStringValue("PayrollService", "yes");
            Assert.Equal(new[] { "HELP_PAYROLL_SETUP" }, Search("payroll"));
            Assert.Equal(new[] { "HELP_INVENTORY_SITES" }, Search("inventory"));
            // The inventory sites topic is found under the enterprise SKU; with pro, nothing
            // matches.
            Values.UpdateStringValue("SKU", "pro");
            Assert.Empty(Search("inventory"));
        }

        [Fact]
        public void SpellingIsSuggestedOnlyForWordsTheTopicsDoNotHold()
        {
            // A misspelled query gets a suggestion, while a correctly spelled one gets null.
            var query = new SearchQuery { queryString = "invioce" };
            Assert.Equal("invoice", new SearchEngine().DoSearch(query).suggestedSpelling);
            query.queryString = "invoice";
            Assert.Null(new SearchEngine().DoSearch(query).suggestedSpelling);
        }

        [Fact]
        public void HelpAddressesReachSupportFilesAndOtherTopicsOfTheSamePackage()
        {
            // Support files are addressed relative to a topic's URL, and Start reports the MIME
            // type beside the stream.
            var protocol = new HelpProtocol();
            string topic = DataAccessManager.UrlFromHelpItemId("HELP_INVOICE_CREATE");
            using (Stream css = protocol.Start(protocol.CombineUrl(topic, "intuithelpresource://help.css"), out string mime))
                Assert.Equal("text/css", mime);
            // A topic URL carrying a fileref still combines into a URL for glossary.html in the
            // same package.
            string other = protocol.CombineUrl(topic + "&fileref=note.gif", "glossary.html");
            using (var reader = new StreamReader(protocol.Start(other, out string mime)))
                Assert.StartsWith("<html><head><title>Glossary", reader.ReadToEnd());
            // An unknown help item id gives no URL.
            Assert.Null(DataAccessManager.UrlFromHelpItemId("HELP_NONE"));
        }

        /// <summary>
        /// Yields every control below the given one, depth first, with each child before its own
        /// children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
