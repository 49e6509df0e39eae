/*
 * Facade over a segmenter: forward maximum matching by default, or any AbsCNSegment passed to the
 * constructor. Segment hands the sentence over unchanged and returns its list, which the shown
 * segmenters make null for null or empty text.
 */
using System.Collections.Generic;

namespace CLAS
{
    /// <summary>
    /// 中文分词类
    /// </summary>
    public class CNSegment
    {
        private AbsCNSegment cnSegment = new FMMCNSegment();

        public CNSegment()
        {

        }

        public CNSegment(AbsCNSegment cnSegment)
        {
            this.cnSegment = cnSegment;
        }

        /// <summary>
        /// 对句子进行分词
        /// </summary>
        /// <param name="strSentence"></param>
        /// <returns></returns>
        public List<string> Segment(string strSentence)
        {
            return cnSegment.segment(strSentence);
        }
    }
}
