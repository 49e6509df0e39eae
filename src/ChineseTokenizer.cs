/*
 * Adapts the segmenter to Lucene's tokenizer contract. Reset reads the whole input and segments it
 * at once with the default CNSegment, and each IncrementToken then emits the next piece with its
 * character offsets. The running offSet field links successive calls, so tokens have to be taken
 * in order after a Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;

namespace CLAS
{
    public sealed class ChineseTokenizer : Tokenizer
    {
        private readonly ICharTermAttribute termAtt;
        private readonly IOffsetAttribute offsetAtt;
        private string segmentText = "";
        private List<string> segmentResults = new List<string>();
        private int offSet = 0;
        private int currentPosition = -1;
        private int length = 0;
        private int start = 0;

        public ChineseTokenizer(TextReader textReader)
            : base(textReader)
        {
            termAtt = AddAttribute<ICharTermAttribute>();
            offsetAtt = AddAttribute<IOffsetAttribute>();
        }

        public override void Reset()
        {
            base.Reset();
            offSet = 0;
            currentPosition = -1;

            // The whole reader is buffered in memory, because segment takes a complete string.
            segmentText = m_input.ReadToEnd();

            CNSegment segmentor = new CNSegment();
            segmentResults = segmentor.Segment(segmentText);
        }

        /// <summary>
        /// 获取分词结果中下一个词，这是必需的方法接口
        /// </summary>
        /// <returns></returns>
        public override bool IncrementToken()
        {
            try
            {
                ClearAttributes();
                currentPosition++;
                if (currentPosition < segmentResults.Count)
                {
                    length = segmentResults[currentPosition].Length;
                    // Offsets are a running sum of piece lengths in order: pieces "中国" then "人"
                    // get 0–2 and 2–3; CorrectOffset then maps them through any char filters.
                    start = offSet;
                    offSet += length;

                    termAtt.SetEmpty().Append(segmentResults[currentPosition]);
                    offsetAtt.SetOffset(CorrectOffset(start), CorrectOffset(start + length));
                    return true;
                }
                // False tells Lucene the stream is exhausted, including when segmentation returned
                // null.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
