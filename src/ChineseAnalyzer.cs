/*
 * Lucene.Net analyzer for mixed Chinese and English text: ChineseTokenizer cuts each field's text
 * into words, which then pass through StandardFilter, are lowercased, and lose stop words.
 * CreateComponents, which Lucene calls and may reuse, builds this chain, and so does the public
 * TokenStream helper.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Analysis.Util;
using Lucene.Net.Util;
using System.IO;

namespace CLAS
{
    public class ChineseAnalyzer : Analyzer
    {
        public ChineseAnalyzer()
        {

        }

        /// <summary>
        /// 英文的默认停用词
        /// </summary>
        public static readonly string[] CHINESE_ENGLISH_STOP_WORDS = {
    "a", "an", "and", "are", "as", "at", "be", "but", "by",
    "for", "if", "in", "into", "is", "it",
    "no", "not", "of", "on", "or", "s", "such",
    "t", "that", "the", "their", "then", "there", "these",
    "they", "this", "to", "was", "will", "with",
    "我", "我们"
  };

        /// <summary>
        /// Built once for all instances and matched case-sensitively, but the LowerCaseFilter
        /// placed before the StopFilter turns "The" into "the", so it still matches.
        /// </summary>
        private static readonly CharArraySet stopSet = StopFilter.MakeStopSet(LuceneVersion.LUCENE_48, CHINESE_ENGLISH_STOP_WORDS);

        /// <summary>
        /// Gets a TokenStream that tokenizes all the text in the provided TextReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public TokenStream TokenStream(TextReader reader)
        {
            // Callers of this helper get a fresh stream and must call Reset before IncrementToken,
            // because ChineseTokenizer segments its text in Reset.
            TokenStream result = new ChineseTokenizer(reader);
            result = new StandardFilter(LuceneVersion.LUCENE_48, result);
            result = new LowerCaseFilter(LuceneVersion.LUCENE_48, result);
            result = new StopFilter(LuceneVersion.LUCENE_48, result, stopSet);
            return result;
        }

        /// <summary>
        /// Gets a TokenStream that tokenizes all the text in the provided TextReader.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
        {
            // The tokenizer is kept as the source so Lucene can give it a new reader when it
            // reuses these components.
            Tokenizer source = new ChineseTokenizer(reader);
            TokenStream result = source;
            result = new StandardFilter(LuceneVersion.LUCENE_48, result);
            result = new LowerCaseFilter(LuceneVersion.LUCENE_48, result);
            result = new StopFilter(LuceneVersion.LUCENE_48, result, stopSet);
            return new TokenStreamComponents(source, result);
        }
    }
}
