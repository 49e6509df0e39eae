/*
 * Checks the Chinese analyzer at two levels: the terms and character offsets its token stream
 * yields for one mixed string, and whether documents indexed with it in an in-memory Lucene index
 * are found by term queries on segmented words.
 */
using System.Collections.Generic;
using System.IO;
using CLAS;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Xunit;

namespace CLAS.Tests
{
    public class AnalyzerTests
    {
        [Fact]
        public void AnalyzerLowerCasesAndDropsStopWords()
        {
            List<string> terms = new List<string>();
            using (TokenStream stream = new ChineseAnalyzer().GetTokenStream("content", "我们研究Lucene和THE生命"))
            {
                ICharTermAttribute term = stream.AddAttribute<ICharTermAttribute>();
                IOffsetAttribute offset = stream.AddAttribute<IOffsetAttribute>();
                stream.Reset();
                while (stream.IncrementToken())
                {
                    terms.Add(term + "@" + offset.StartOffset + "-" + offset.EndOffset);
                }
                stream.End();
            }

            // Offsets point into the original string: 我们 at 0-2 and THE at 11-14 are dropped as
            // stop words, and Lucene at 4-10 comes out lower-cased. The single character 和 is
            // kept.
            Assert.Equal(new[] { "研究@2-4", "lucene@4-10", "和@10-11", "生命@14-16" }, terms);
        }

        [Fact]
        public void IndexedDocumentsAreFoundBySegmentedWords()
        {
            using (RAMDirectory directory = new RAMDirectory())
            {
                using (IndexWriter writer = new IndexWriter(directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, new ChineseAnalyzer())))
                {
                    foreach (string text in new[] { "北京大学的研究生", "上海的经济发展", "研究生命起源" })
                    {
                        Document document = new Document();
                        document.Add(new TextField("content", text, Field.Store.YES));
                        writer.AddDocument(document);
                    }
                }

                // The writer's using block ends first, so disposing it commits the documents
                // before the reader opens.
                using (DirectoryReader reader = DirectoryReader.Open(directory))
                {
                    IndexSearcher searcher = new IndexSearcher(reader);
                    TopDocs hits = searcher.Search(new TermQuery(new Term("content", "经济")), 10);
                    Assert.Equal(1, hits.TotalHits);
                    Assert.Equal("上海的经济发展", searcher.Doc(hits.ScoreDocs[0].Doc).Get("content"));
                    // Two hits need 研究生 cut out of 研究生命起源 as well as out of 北京大学的研究生, which is the
                    // forward-matching result seen in SegmentTests.
                    Assert.Equal(2, searcher.Search(new TermQuery(new Term("content", "研究生")), 10).TotalHits);
                }
            }
        }
    }
}
