/*
 * Wraps Lucene.Net behind small interfaces for help search. SearchConfigManager reads the
 * configuration and opens the topic index and its spelling index. It also parses typed text and
 * hands out a Searcher, a QueryBuilder and a SpellingDictionary that share those open readers.
 * Queries pass between these classes as IQuery and are cast back to LuceneQuery wherever they are
 * used. Save writes an index built elsewhere into the compound-file layout that Open reads. Close
 * must be called to release both readers once searching is done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace Intuit.Jalrato.Map.Search
{
    /// <summary>
    /// LuceneQuery is the only implementation here. Any other IQuery given to QueryBuilder or
    /// Searcher fails its cast.
    /// </summary>
    public interface IQuery
    {
    }

    public interface IHit
    {
        string GetFieldValue(string name);
    }

    public interface IHits
    {
        int Length { get; }

        IHit Doc(int index);
    }

    /// <summary>
    /// Thrown by the SearchConfigManager constructor when any step fails, with the cause as the
    /// inner exception.
    /// </summary>
    public class InvalidSearchConfigurationOrIndexException : Exception
    {
        public InvalidSearchConfigurationOrIndexException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class LuceneQuery : IQuery
    {
        internal readonly Query Native;

        internal LuceneQuery(Query native)
        {
            Native = native;
        }
    }

    /// <summary>
    /// A search index and its configuration. The index folder holds the whole Lucene index packed in
    /// one compound file, JALRATOLuceneSegment.cfs (with its entry table .cfe), beside the list of
    /// files pending deletion, deletable; the spelling dictionary is an index of the same layout in
    /// the sibling folder "&lt;index&gt;.dictionary". The configuration file (.sot) names the fields
    /// searched, each with its boost, and the most hits returned:
    /// &lt;searchconfig maxhits&gt;&lt;field name boost/&gt;&lt;/searchconfig&gt;.
    /// </summary>
    public class SearchConfigManager
    {
        internal const LuceneVersion kVersion = LuceneVersion.LUCENE_48;
        public const string kSegmentFile = "JALRATOLuceneSegment.cfs";
        public const string kDeletableFile = "deletable";
        public const string kDictionarySuffix = ".dictionary";
        private readonly DirectoryReader mReader;
        private readonly DirectoryReader mDictionaryReader;
        private readonly Analyzer mAnalyzer = new StandardAnalyzer(kVersion);
        /// <summary>
        /// Maps each searched field name to its boost.
        /// </summary>
        private readonly Dictionary<string, float> mFields;

        public SearchConfigManager(string configFile, string indexFolder, bool readOnly)
        {
            try
            {
                XElement config = XDocument.Load(configFile).Root;
                // A field without a boost gets 1. A repeated field name or a missing name
                // attribute makes ToDictionary throw, which the catch below wraps.
                mFields = config.Elements("field").ToDictionary(f => (string)f.Attribute("name"), f => (float?)f.Attribute("boost") ?? 1f);
                mReader = Open(indexFolder);
                // For example, an index folder "idx" has its spelling index in "idx.dictionary".
                mDictionaryReader = Open(indexFolder + kDictionarySuffix);
                // With no maxhits attribute, at most 50 hits are returned per search.
                Searcher = new Searcher(new IndexSearcher(mReader), (int?)config.Attribute("maxhits") ?? 50);
                Dictionary = new SpellingDictionary(new IndexSearcher(mDictionaryReader), mAnalyzer);
                QueryBuilder = new QueryBuilder();
            }
            catch (Exception e) when (!(e is InvalidSearchConfigurationOrIndexException))
            {
                // A reader that was never opened is still null, and Close skips it.
                Close();
                throw new InvalidSearchConfigurationOrIndexException("Cannot open the search configuration " + configFile + " or index " + indexFolder, e);
            }
        }

        public SpellingDictionary Dictionary { get; }

        public QueryBuilder QueryBuilder { get; }

        public Searcher Searcher { get; }

        /// <summary>The query for text typed by a user: every word must occur in one of the fields.</summary>
        public IQuery GetQuery(string text)
        {
            // Each word may match in any listed field, weighted by that field's boost. With AND,
            // "print invoice" finds only documents that hold both words.
            var parser = new MultiFieldQueryParser(kVersion, mFields.Keys.ToArray(), mAnalyzer, mFields) { DefaultOperator = Operator.AND };
            // Escaping makes quotes, operators and wildcards literal text. Null is searched as an
            // empty string.
            return new LuceneQuery(parser.Parse(QueryParserBase.Escape(text ?? "")));
        }

        public void Close()
        {
            mReader?.Dispose();
            mDictionaryReader?.Dispose();
        }

        internal static DirectoryReader Open(string folder)
        {
            // Backslashes are turned into forward slashes. The compound file is opened for reading
            // only (false means it is not created).
            var compound = new CompoundFileDirectory(FSDirectory.Open(folder.Replace('\\', '/')), kSegmentFile, IOContext.READ_ONCE, false);
            return DirectoryReader.Open(compound);
        }

        /// <summary>Writes an index built elsewhere into a folder in this layout.</summary>
        public static void Save(Lucene.Net.Store.Directory index, string folder)
        {
            // Makes sure the folder exists so GetFiles does not throw. Every file already in it is
            // then deleted, but subfolders are kept.
            System.IO.Directory.CreateDirectory(folder);
            foreach (string old in System.IO.Directory.GetFiles(folder))
                File.Delete(old);
            // Every file of the source index is copied into one new compound file, which is
            // complete once the using block disposes it.
            using (var target = FSDirectory.Open(folder))
            using (var compound = new CompoundFileDirectory(target, kSegmentFile, IOContext.DEFAULT, true))
                foreach (string file in index.ListAll())
                    index.Copy(compound, file, file, IOContext.DEFAULT);
            // An empty deletable file completes the layout that Open expects.
            File.WriteAllBytes(Path.Combine(folder, kDeletableFile), new byte[0]);
        }
    }

    public class QueryBuilder
    {
        public IQuery KeywordQuery(string field, string value, float weight)
        {
            // A TermQuery matches the exact stored term. The value is not analyzed, so its case
            // and form must match the index.
            return new LuceneQuery(new TermQuery(new Term(field, value)) { Boost = weight });
        }

        /// <summary>The query, less what matches any of the others.</summary>
        public IQuery NotQueries(IQuery query, IList<IQuery> excluded)
        {
            // The main query must match and each excluded one must not. With an empty exclusion
            // list, the result matches the same documents as the query.
            var result = new BooleanQuery { { ((LuceneQuery)query).Native, Occur.MUST } };
            foreach (IQuery q in excluded)
                result.Add(((LuceneQuery)q).Native, Occur.MUST_NOT);
            return new LuceneQuery(result);
        }

        public IQuery OrQueries(IList<IQuery> queries)
        {
            // With SHOULD clauses, a document matches when any of the queries does.
            return Join(queries, Occur.SHOULD);
        }

        public IQuery AndQueries(IList<IQuery> queries)
        {
            return Join(queries, Occur.MUST);
        }

        private static IQuery Join(IList<IQuery> queries, Occur occur)
        {
            // An empty list gives a BooleanQuery with no clauses, which matches no documents.
            var result = new BooleanQuery();
            foreach (IQuery q in queries)
                result.Add(((LuceneQuery)q).Native, occur);
            return new LuceneQuery(result);
        }
    }

    public class Searcher
    {
        private readonly IndexSearcher mSearcher;
        private readonly int mMaxHits;

        internal Searcher(IndexSearcher searcher, int maxHits)
        {
            mSearcher = searcher;
            mMaxHits = maxHits;
        }

        public IHits Search(IQuery query)
        {
            // Only the top-scoring documents are kept, up to the configured maximum, so Length
            // never exceeds it.
            TopDocs top = mSearcher.Search(((LuceneQuery)query).Native, mMaxHits);
            // The stored documents are loaded right away, while the searcher is still open.
            return new Hits(top.ScoreDocs.Select(d => mSearcher.Doc(d.Doc)).ToList());
        }

        public string GetNativeQuery(IQuery query)
        {
            // Returns the query in Lucene's own query syntax, including field names and boosts.
            return ((LuceneQuery)query).Native.ToString();
        }

        /// <summary>
        /// One object is both the list and the hit. Doc moves its cursor and returns itself, so
        /// read a hit's fields before calling Doc again, and call Doc before GetFieldValue.
        /// </summary>
        private class Hits : IHits, IHit
        {
            private readonly List<Document> mDocs;
            private Document mCurrent;

            internal Hits(List<Document> docs)
            {
                mDocs = docs;
            }

            public int Length => mDocs.Count;

            public IHit Doc(int index)
            {
                mCurrent = mDocs[index];
                return this;
            }

            public string GetFieldValue(string name)
            {
                // Returns null when the document has no stored field of that name.
                return mCurrent.Get(name);
            }
        }
    }

    /// <summary>
    /// Suggests a spelling for search text from the words of the indexed topics: each word that is not
    /// one of them is replaced by the closest one (at most two edits away).
    /// </summary>
    public class SpellingDictionary
    {
        public const string kWordField = "word";
        private readonly IndexSearcher mSearcher;
        private readonly Analyzer mAnalyzer;

        internal SpellingDictionary(IndexSearcher searcher, Analyzer analyzer)
        {
            mSearcher = searcher;
            mAnalyzer = analyzer;
        }

        /// <summary>The corrected text, or null when every word is known or none has a close one.</summary>
        public string SuggestText(string text)
        {
            bool changed = false;
            var words = new List<string>();
            foreach (string word in Words(mAnalyzer, text))
            {
                string best = word;
                // An exact match means the word is known and is kept as it is.
                if (mSearcher.Search(new TermQuery(new Term(kWordField, word)), 1).TotalHits == 0)
                {
                    // Takes the single best match at most two edits away. If "invoice" is in the
                    // index, "invoise" (one substitution) becomes "invoice".
                    ScoreDoc[] close = mSearcher.Search(new FuzzyQuery(new Term(kWordField, word), 2), 1).ScoreDocs;
                    if (close.Length > 0)
                    {
                        best = mSearcher.Doc(close[0].Doc).Get(kWordField);
                        changed = true;
                    }
                }
                words.Add(best);
            }
            // The words come back in analyzed form, joined with single spaces. StandardAnalyzer
            // lowercases them and drops English stop words, so "The Invoise" gives "invoice".
            return changed ? string.Join(" ", words) : null;
        }

        /// <summary>The words of the text as the index holds them.</summary>
        public static List<string> Words(Analyzer analyzer, string text)
        {
            var words = new List<string>();
            // StandardAnalyzer treats every field the same, so the field name passed here does not
            // change the words.
            using (TokenStream stream = analyzer.GetTokenStream("contents", new StringReader(text ?? "")))
            {
                var term = stream.AddAttribute<Lucene.Net.Analysis.TokenAttributes.ICharTermAttribute>();
                // The TokenStream contract needs Reset before the first IncrementToken and End
                // after the last. The term attribute is reused for each token, so ToString copies
                // the current one.
                stream.Reset();
                while (stream.IncrementToken())
                    words.Add(term.ToString());
                stream.End();
            }
            return words;
        }
    }
}
