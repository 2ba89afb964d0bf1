using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager;
using Intuit.Jalrato.Map.HelpSystem.HelpFileSystem;
using Intuit.Jalrato.Map.Search;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;

namespace Intuit.Jalrato.Map.HelpSystem.HelpSearch.IndexingService
{
    /// <summary>
    /// Builds the help set's search index and spelling dictionary from its topics. Each help item's
    /// topic gives the fields helpitemid, title and contents; its meta elements named SKU_Condition,
    /// Service and Preference give the conditions it is tagged with (separated by spaces).
    /// </summary>
    public static class HelpIndexer
    {
        private static readonly string[] sFilters = { "SKU_Condition", "Service", "Preference" };

        /// <summary>Indexes the help set already opened through DataAccessManager; returns the topic count.</summary>
        public static int Build()
        {
            var analyzer = new StandardAnalyzer(SearchConfigManager.kVersion);
            var words = new SortedSet<string>();
            int count = 0;
            using (var index = new RAMDirectory())
            using (var dictionary = new RAMDirectory())
            {
                using (var writer = new IndexWriter(index, new IndexWriterConfig(SearchConfigManager.kVersion, analyzer)))
                {
                    foreach (string id in DataAccessManager.GetHelpItemIds())
                    {
                        string html;
                        using (var reader = new StreamReader(new HelpSystemURL(DataAccessManager.UrlFromHelpItemId(id)).GetStreamToContent(out string mime)))
                            html = reader.ReadToEnd();
                        string title = HttpUtility.HtmlDecode(Regex.Match(html, @"<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value).Trim();
                        string body = HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, @"<(script|style|head)\b.*?</\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", " "));
                        var doc = new Document
                        {
                            new StringField("helpitemid", id, Field.Store.YES),
                            new TextField("title", title, Field.Store.YES),
                            new TextField("contents", body, Field.Store.NO)
                        };
                        foreach (string filter in sFilters)
                            foreach (Match meta in Regex.Matches(html, "<meta\\s+name=\"" + filter + "\"\\s+content=\"([^\"]*)\"", RegexOptions.IgnoreCase))
                                foreach (string condition in meta.Groups[1].Value.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
                                    doc.Add(new StringField(filter, condition, Field.Store.YES));
                        writer.AddDocument(doc);
                        words.UnionWith(SpellingDictionary.Words(analyzer, title + " " + body));
                        count++;
                    }
                }
                using (var writer = new IndexWriter(dictionary, new IndexWriterConfig(SearchConfigManager.kVersion, analyzer)))
                    foreach (string word in words)
                        writer.AddDocument(new Document { new StringField(SpellingDictionary.kWordField, word, Field.Store.YES) });
                string folder = DataAccessManager.GetSearchFolder().Replace('\\', '/') + "/hlphtml";
                SearchConfigManager.Save(index, folder);
                SearchConfigManager.Save(dictionary, folder + SearchConfigManager.kDictionarySuffix);
            }
            return count;
        }
    }
}
