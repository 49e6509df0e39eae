using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using System.IO;

namespace CLAS
{
    /// <summary>
    /// Lucene analyzer: Chinese segmentation, then standard filtering, lower-casing and stop-word
    /// removal, in that order.
    /// </summary>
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
        /// Gets a TokenStream that tokenizes all the text in the provided TextReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public TokenStream TokenStream(TextReader reader)
        {
            // Same chain as the field-specific overload below; the two must be kept in step.
            TokenStream result = new ChineseTokenizer(reader);
            result = new StandardFilter(result);
            result = new LowerCaseFilter(result);
            // Runs after lower-casing, so the lower-case stop list also matches upper-case input.
            result = new StopFilter(result, CHINESE_ENGLISH_STOP_WORDS);
            return result;
        }

        /// <summary>
        /// Gets a TokenStream that tokenizes all the text in the provided TextReader.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            TokenStream result = new ChineseTokenizer(reader);
            result = new StandardFilter(result);
            result = new LowerCaseFilter(result);
            result = new StopFilter(result, CHINESE_ENGLISH_STOP_WORDS);
            return result;
        }
    }
}
